namespace UnityEngine
{
    // Stand-in for UnityEngine.MonoBehaviour: PlayerLoop calls its Awake.
    public class MonoBehaviour : Behaviour
    {
    }
}

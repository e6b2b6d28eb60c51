namespace UnityEngine
{
    // Stand-in for UnityEngine.Collider.
    public class Collider : Component
    {
    }
}

namespace UnityEngine
{
    // Stand-in for UnityEngine.Behaviour.
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}

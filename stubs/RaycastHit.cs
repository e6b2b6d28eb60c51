namespace UnityEngine
{
    // Stand-in for UnityEngine.RaycastHit.
    public struct RaycastHit
    {
        public Collider collider;
    }
}

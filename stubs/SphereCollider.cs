namespace UnityEngine
{
    // Stand-in for UnityEngine.SphereCollider, centred on its transform.
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }
}

namespace UnityEngine
{
    // Stand-in for UnityEngine.Physics: the rays that Camera makes are vertical, so a ray hits
    // the active sphere colliders over whose (x, z) disc it passes, and the topmost one is returned.
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float highest = float.NegativeInfinity;
            foreach (SphereCollider collider in Object.FindObjectsOfType<SphereCollider>())
            {
                Vector3 centre = collider.transform.position;
                float dx = centre.x - ray.origin.x;
                float dz = centre.z - ray.origin.z;
                float across = collider.radius * collider.radius - dx * dx - dz * dz;
                if (across >= 0f && centre.y + Mathf.Sqrt(across) > highest)
                {
                    highest = centre.y + Mathf.Sqrt(across);
                    hitInfo.collider = collider;
                }
            }

            return hitInfo.collider != null;
        }
    }
}

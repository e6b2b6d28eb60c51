namespace UnityEngine
{
    // Stand-in for UnityEngine.Ray: Camera's rays all point straight down from their origin.
    public struct Ray
    {
        public Vector3 origin;

        public Ray(Vector3 origin)
        {
            this.origin = origin;
        }
    }
}

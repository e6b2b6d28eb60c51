namespace UnityEngine
{
    // Stand-in for UnityEngine.MeshFilter.
    public class MeshFilter : Component
    {
        public Mesh mesh;
    }
}

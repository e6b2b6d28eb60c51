namespace UnityEngine
{
    // Stand-in for UnityEngine.Mesh; art is not modelled.
    public class Mesh : Object
    {
    }
}

namespace UnityEngine
{
    // Stand-in for UnityEngine.Texture2D; art is not modelled.
    public class Texture2D : Object
    {
    }
}

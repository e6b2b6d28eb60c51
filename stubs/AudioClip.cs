namespace UnityEngine
{
    // Stand-in for UnityEngine.AudioClip: a named, silent clip.
    public class AudioClip : Object
    {
    }
}

using System;

namespace UnityEngine
{
    // Stand-in for UnityEngine.AudioSource: Play prints the source and its clip in place of the speakers.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine($"{gameObject.name} plays {clip.name}");
        }

        public void Stop()
        {
        }
    }
}

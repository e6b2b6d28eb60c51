/*
 * Plays clips on two sources, one for music and one for effects; each call stops what that source
 * was playing before it starts the new clip.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class AudioManager : MonoBehaviour
{
    public AudioSource MusicSource;
    [FormerlySerializedAs("AudioSource")] public AudioSource SoundSource;

    public void PlayMusic(AudioClip audioClip)
    {
        MusicSource.Stop();
        MusicSource.clip = audioClip;
        MusicSource.Play();
    }

    public void PlaySound(AudioClip audioClip)
    {
        SoundSource.Stop();
        SoundSource.clip = audioClip;
        SoundSource.Play();
    }
}

/*
 * Asset holding the music and sound-effect clips that the states pass to AudioManager.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Create AudioLibrary", fileName = "AudioLibrary")]
public class AudioLibrary : ScriptableObject
{
    public AudioClip Theme;
    public AudioClip Animation;
    public AudioClip ButtonClick;
    public AudioClip PlaceToken;
    public AudioClip Rotate;
    public AudioClip Destroy;
}

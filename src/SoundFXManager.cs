/*
 * Plays the assigned menu button clip once on the object's required AudioSource.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundFXManager : MonoBehaviour
{
    public AudioClip menuButtonClip;

    public void PlayMenuButtonFX()
    {
        audio.PlayOneShot(menuButtonClip);
    }
}

/*
 * Plays UI button sounds. Awake makes the newest Sound the shared instance, and PlayButton plays
 * one shot of buttonClips[(int)type] on audioSource.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    public static Sound instance;

    public enum Button
    {
        Default
    }

    public AudioSource audioSource;
    // One clip per Button, indexed by (int)type.
    public AudioClip[] buttonClips;

    void Awake()
    {
        instance = this;
    }

    public void PlayButton(Button type)
    {
        AudioClip clip = buttonClips[(int)type];
        audioSource.PlayOneShot(clip);
    }
}

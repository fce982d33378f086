/*
 * Plays a clip from audios chosen by name on this object's AudioSource, reached through the static
 * self.
 */
using UnityEngine;

public class SoundCtrl : MonoBehaviour 
{
    public AudioClip[] audios;

    public static SoundCtrl self;

    void Awake()
    {
        self = this;
    }

    private AudioClip FindAudioByName(string name)
    {
        // Linear search in which the first match wins; returns null when no name matches.
        for (int i = 0; i < audios.Length; i++)
        {
            if (audios[i].name == name)
            {
                return audios[i];
            }
        }
        return null;
    }

    public void PlayAudio(string name)
    {
        // Assigned even when null, so an unknown name clears the clip and nothing plays.
        audio.clip = FindAudioByName(name);
        if (audio.clip != null)
        {
            audio.Play();
        }
    }
}

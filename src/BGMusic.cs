/*
 * Start picks one of six clips from the current level index and plays it on this object's
 * AudioSource.
 */
using UnityEngine;

/// <summary>
/// 管理战斗场景的背景音乐
/// </summary>
public class BGMusic : MonoBehaviour
{

    public AudioClip bgMusic01;
    public AudioClip bgMusic02;
    public AudioClip bgMusic03;
    public AudioClip bgMusic04;
    public AudioClip bgMusic05;
    public AudioClip bgMusic06;
    // Use this for initialization
    void Start()
    {
        int levelIndex = GM.GetStatLevel().levelIndex;
        
         // The index is grouped in steps of five: below 6 plays clip 01, 6 to 10 plays clip 02,
         // and so on, with 26 and above playing clip 06. Level 12, for example, plays bgMusic03.
         if (levelIndex < 6)
        {
            PlayAudio(bgMusic01);
        }
        else if (levelIndex < 11)
        {
            PlayAudio(bgMusic02);
        }
            else if (levelIndex < 16)
        {
            PlayAudio(bgMusic03);
        }
            else if (levelIndex < 21)
        {
            PlayAudio(bgMusic04);
        }
            else if (levelIndex < 26)
        {
            PlayAudio(bgMusic05);
        }

            else
        {
            PlayAudio(bgMusic06);
        }

    }

    void PlayAudio(AudioClip clip)
    {
        audio.clip = clip;
        audio.Play();
    }
}

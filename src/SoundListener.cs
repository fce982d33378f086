/*
 * SoundEvent plays this object's AudioSource and does nothing when there is none.
 */
using UnityEngine;

public class SoundListener : MonoBehaviour {

    public void SoundEvent()
    {
        if(audio != null)
        {
            audio.Play();
        }
    }
}

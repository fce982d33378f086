/*
 * Publishes the scene root as a static self and clears speech from every CharacterHUD beneath it.
 */
using UnityEngine;

public class SceneRoot : MonoBehaviour
{
    public static SceneRoot self;

    void Awake()
    {
        self = this;
    }

    public void DelAllSpeak()
    {
        // Without includeInactive, HUDs on inactive objects are skipped.
        CharacterHUD[] charHuds = this.GetComponentsInChildren<CharacterHUD>();
        for (int i = 0; i < charHuds.Length; i++)
        {
            charHuds[i].DelSpeak();
        }
    }
}

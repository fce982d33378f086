/*
 * Holds two serialized lists, avatar sprites and message strings, and has no behaviour.
 */
using UnityEngine;
using System.Collections.Generic;

public class Plot : MonoBehaviour {
    public List<AvatarSprite> avatars = new List<AvatarSprite>();
    public List<string> messages = new List<string>();
}

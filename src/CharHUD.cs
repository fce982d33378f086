/*
 * CharacterHUD subclass for the character that adds only an empty Update.
 */
using UnityEngine;

public class CharHUD : CharacterHUD {
	void Update () {
        
	}
}

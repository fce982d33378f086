/*
 * Holds an atlas and two sprite names that default to empty; it has no methods.
 */
using UnityEngine;

public class ChangeSprite : MonoBehaviour
{
    public UIAtlas atlas;
    public string prevName = string.Empty;
    public string afteName = string.Empty;
}

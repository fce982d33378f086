/*
 * Stores a current atlas, a replacement atlas, a replacement font and a list of atlases, and
 * defines no methods.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PRILABEX/UI/精灵地图集管理器")]
public class ChangeAtlas : MonoBehaviour
{
    public UIAtlas currentAtlas;
    public UIAtlas changeAtlas;
    public UIFont changeFont;

    public List<UIAtlas> allAtlas = new List<UIAtlas>();
}

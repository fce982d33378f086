/*
 * Editor-menu component that stores search text, a target name, selected transforms, sprite and
 * label lists and fold flags. It has no methods, so the fields do nothing by themselves.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PRILABEX/UI/精灵名字管理器")]
public class BatchRename : MonoBehaviour
{
    public bool isFoldAllSpr = false;
    public bool isFoldAllLab = false;
    public bool isFold = false;

    public string searchName = string.Empty;

    public List<Transform> selectedObj = new List<Transform>();

    public string toName = string.Empty;

    public List<UISprite> allSpr = new List<UISprite>();
    public List<UILabel> allLab = new List<UILabel>();
}

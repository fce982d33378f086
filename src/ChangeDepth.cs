/*
 * Stores display toggles, a target atlas, a sprite name, a depth of 5 by default and several
 * sprite and label lists for NGUI depth work. It defines no methods, so nothing here changes a
 * depth by itself.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PRILABEX/UI/精灵深度管理器")]
public class ChangeDepth : MonoBehaviour
{
    //精灵地图集根据深度显示
    public bool isOpenSprByDepth;
    //精灵根据名字还是图集显示
    public bool isOpenSpr = true;
    //指定的图集
    public UIAtlas atlas;
    //可拖动物体精灵
    public bool isOpenDrag = true;
    //标签开关
    public bool isOpenLab = true;
    //高级面板开关
    public bool isOpenHighWindow;
    //按名字搜索开关
    public bool isOpenSprByName = true;
    //其他精灵开关
    public bool isOpenSprOfOther = true;
    //指定精灵的名字
    public string fromName;
    //指定的深度
    public int depth = 5;
    //需要修改深度的精灵
    public UISprite dragSpr;
    //拖动精灵深度的时候使用(列表下标)
    public int index;
    //其他精灵
    public List<UISprite> otherSpr = new List<UISprite>();
    //可拖动的精灵列表
    public List<UISprite> dragSpriteList = new List<UISprite>();
    //存储按地图集显示的物体
    public List<UISprite> spriteByAltas = new List<UISprite>();

    public List<UILabel> allLabel = new List<UILabel>();

    public List<UISprite> spriteByName = new List<UISprite>();

    public List<UISprite> sprritByDepth = new List<UISprite>();
}

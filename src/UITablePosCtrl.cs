/*
 * Each Update places this object at its first child's local position with x negated, so the two
 * cancel out horizontally. The script removes itself when there is no UITable.
 */
using UnityEngine;

/// <summary>
/// 大地图上站点名要会跟着站点跳动
/// 调整UITable的位置，是的拥有其子对象jump时，check和name会跟着跳
/// </summary>
public class UITablePosCtrl : MonoBehaviour {

    private UITable mTable;         // 需要调整的物体
    private Transform firstChild;
	// Use this for initialization
	void Awake () {
        mTable = GetComponent<UITable>();
	}
	
	// Update is called once per frame
	void Update () {
        if (firstChild == null)
        {
            foreach (Transform child in transform)
            {
                firstChild = child;
                break;
            }
        }
        if (mTable == null)
        {
            Destroy(this);
            return;
        }

        if (firstChild != null)
        {
            // Only a change in x triggers the copy, and y and z are copied along with it. For
            // example, a child at (30, 12, 0) puts this object at (-30, 12, 0).
            if (transform.localPosition.x != -firstChild.localPosition.x)
            {
                Vector3 pos = firstChild.localPosition;
                pos.x = -pos.x;
                transform.localPosition = pos;
            }
        }
	}
}

/*
 * Sizes this object's UIWidget, by its scale, to fit the target label plus padding. Start removes
 * the script if there is no UIWidget, and runs Init only when isAuto is set.
 */
using UnityEngine;

/// <summary>
/// 让Widger按照在scale上的padding包裹target
/// </summary>
public class UIScaleToWidget : MonoBehaviour {

    public UILabel target;          // 包裹对象
    public float xPadding = 20;     //在包裹对象的的x轴加上padding的大小
    public float yPadding = 10;     //在包裹对象的的y轴加上padding的大小
    public int maxLineWidth = 531;  // item最大宽度

    public bool isAuto = true;
    UIWidget mWidget
    {
        get { return GetComponent<UIWidget>(); }
    }
	void Start () {
        if (mWidget == null)
        {
            Debug.Log("null:");
            Destroy(this);
            return;
        }
	    
        if(isAuto)
            Init();
	}

    public void Init()
    {
        if(target != null)
        {
            // Zero turns wrapping off so the label's natural width is measured. Only a scaled
            // width above maxLineWidth turns wrapping back on.
            target.lineWidth = 0;
            if (target.relativeSize.x * target.transform.localScale.x > maxLineWidth)
            {
                target.lineWidth = maxLineWidth;
            }

            Vector3 bSize = new Vector3(target.relativeSize.x * target.transform.localScale.x, target.relativeSize.y * target.transform.localScale.y, 1);
            // For a label measuring 200 by 30 after scaling, the default padding gives the widget
            // a scale of (220, 40, 1).
            mWidget.transform.localScale = new Vector3(xPadding, yPadding, 0) + bSize;
        }
    }
}

/*
 * Uses the same count-up as GUILabelCopper, driven by GM.pointCount. previousEXP starts at 0, so
 * the first change counts up from zero.
 */
using UnityEngine;

public class GUILabelEXP : MonoBehaviour {

    public UILabel txt;
    protected int previousEXP;

    protected float timeParam = 0;
    void Update()
    {
        if(previousEXP != GM.pointCount)
        {
            timeParam += Time.deltaTime * 2;
            txt.text = ((int)Mathf.Lerp(previousEXP, GM.pointCount, timeParam)).ToString();
            if(timeParam >= 1.0f)
            {
                previousEXP = GM.pointCount;
                timeParam = 0;
            }
        }
    }
}

/*
 * Counts the label up from the last shown value to GM.copperCount. timeParam grows by 2 per
 * second, so a change from 100 to 200 shows 150 after a quarter second.
 */
using UnityEngine;

public class GUILabelCopper : MonoBehaviour {

    public UILabel txt;
    protected int previousCopper;

    protected float timeParam = 0;
    void Update()
    {
        if(previousCopper != GM.copperCount)
        {
            timeParam += Time.deltaTime * 2;
            txt.text = ((int)Mathf.Lerp(previousCopper, GM.copperCount, timeParam)).ToString();
            if(timeParam >= 1.0f)
            {
                previousCopper = GM.copperCount;
                timeParam = 0;
            }
        }
    }
}

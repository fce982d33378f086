/*
 * A tap forwards to ActionBase.Instance.BtnContinueByClick; GUICtrl.SpeakEvent shows or hides this
 * object.
 */
using UnityEngine;

public class BtnContinueGame : MonoBehaviour {

    void OnClick()
    {
        ActionBase.Instance.BtnContinueByClick();
    }

}

/*
 * Handles the Escape key for back buttons. It either clicks this button or asks MenuCtrl to return
 * to the previous panel. Every instance shares a half-second cooldown through
 * MenuCtrl.lastBackButtonTime.
 */
using UnityEngine;

/// <summary>
/// 按下返回键时的响应，最好用在返回按钮上
/// </summary>
public class KMButtonBack : MonoBehaviour {

    public bool isClosePopup = false;         // true 为弹出界面

    void Start()
    {
    }

    void OnClick()
    {
        if (isClosePopup)
        {
            Debug.Log("button isClosePopup --- ONCLICK " + gameObject.name);

            MenuCtrl.self.isPopuping = false;
        }
    }

    void Update()
    {
        // The first instance to handle a press stamps lastBackButtonTime, so any other instance in
        // the same frame sees a gap of 0 and skips the press.
        if (Time.time - MenuCtrl.self.lastBackButtonTime < 0.5f)
            return;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // 主菜单弹出窗口的时候的退出
            if(isClosePopup && MenuCtrl.self.isPopuping)
            {
                gameObject.SendMessage("OnClick");
                Debug.Log("button isClosePopup --- " + gameObject.name);
                MenuCtrl.self.lastBackButtonTime = Time.time;
                return;
            }

			if(!isClosePopup && MenuCtrl.self.clickButtonHistory.Count <= 1) // 返回第一个
			{
                gameObject.SendMessage("OnClick");
                MenuCtrl.self.lastBackButtonTime = Time.time;
				Debug.Log("button OnClick --- " + gameObject.name);
			}
			else if (MenuCtrl.self.isPopuping == false) // 弹窗显示中，不响应
			{
                MenuCtrl.self.ToBackHistoryPanel();
                MenuCtrl.self.lastBackButtonTime = Time.time;

				Debug.Log("button OnClick. MenuCtrl.self.ToBackHistoryPanel(). " + gameObject.name);
			}
        }
    }
}

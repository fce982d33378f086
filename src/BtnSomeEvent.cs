/*
 * Holds an inspector-chosen Methods value naming one ad display action, next to an NGUI click
 * handler.
 */
using UnityEngine;

public class BtnSomeEvent : MonoBehaviour {
    public
    Methods method;

    void OnClick()
    {
    }

    public enum Methods
    {
        ShowDefaultEarnedCurrencyAlert,
        ShowDailyRewardAd,
        ShowReEngagementAd,
        ShowFullScreenAd,
        ShowDisplayAd,
    }
}

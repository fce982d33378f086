/*
 * Makes a UILabel clickable as a link. Start ensures the object has a label and a collider, and a
 * tap opens url.
 */
using UnityEngine;

/// <summary>
/// 显示超链接文字并且打开浏览器
/// </summary>
[ExecuteInEditMode()]
public class UrlLabel : MonoBehaviour {

    public string url = string.Empty;
    void Start()
    {
        UILabel urlText = GetComponent<UILabel>();
        if (urlText == null)
            urlText = gameObject.AddComponent<UILabel>();

        // url is copied with the same prefix that is added to the text below.
        if (string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(urlText.text))
        {
            url = urlText.text.Contains("http://") ? urlText.text : "http://" + urlText.text;
        }

        if (collider == null)
        {
            NGUITools.AddWidgetCollider(gameObject);
        }

        if (!urlText.text.Contains("http://"))
        {
            urlText.text = "http://" + urlText.text;
        }
    }

    void OnClick()
    {
        Application.OpenURL(url);
    }
}

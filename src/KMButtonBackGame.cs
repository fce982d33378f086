/*
 * Escape triggers this object's OnClick handlers, as if it were tapped.
 */
using UnityEngine;

public class KMButtonBackGame : MonoBehaviour {

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gameObject.SendMessage("OnClick");
        }
    }
}

/*
 * Runs in edit mode too, but its pause and focus handlers are empty.
 */
using UnityEngine;

[ExecuteInEditMode]
public class KMDebugTest : MonoBehaviour
{
    void OnApplicationPause()
    {
    }

    void OnApplicationFocus()
    {
    }
}

/*
 * Draws a yellow wire sphere of the given radius around the object while it is selected in the
 * editor.
 */
using UnityEngine;

public class KMDrawRange : MonoBehaviour
{
    public float radius = 2.0f;

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(this.transform.position, radius);
    }
}

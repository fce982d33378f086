/*
 * Attaching this component has no runtime effect, because Start and Update are empty.
 */
using UnityEngine;

public class InputController : MonoBehaviour
{
    RaycastHit hit;

    void Start()
    {
    }

    void Update()
    {
    }
}

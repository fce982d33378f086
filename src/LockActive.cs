/*
 * Component with no members, carrying only the ExecuteInEditMode attribute.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LockActive : MonoBehaviour {
}

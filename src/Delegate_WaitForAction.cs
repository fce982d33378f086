/*
 * The wait condition GameFlowController polls every frame while a level's script is paused; it
 * clears the pause when its condition is met. TypeExtension is the namespace AttributeIce opens.
 */
using UnityEngine;

public delegate void Delegate_WaitForAction();

namespace TypeExtension {
}

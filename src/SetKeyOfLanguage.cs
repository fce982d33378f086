/*
 * Holds an inspector-set array of NGUI labels and has no behavior of its own.
 */
using UnityEngine;

public class SetKeyOfLanguage : MonoBehaviour {

	public UILabel[] labs;

}

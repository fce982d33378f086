/*
 * Languages LanguageCtrl saves as an int; 0, the unset value, is Chinese.
 */
using UnityEngine;

public enum Language {
	Chinese
}

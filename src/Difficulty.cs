/*
 * Level difficulty; its names are part of the score keys GM saves.
 */
using UnityEngine;

public enum Difficulty {
	Easy,
	Normal,
	Hard
}

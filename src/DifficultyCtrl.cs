/*
 * Singleton that holds the difficulty the player picked. It resets to Easy every time the object
 * is enabled, and BtnDifficultySelect changes it.
 */
using UnityEngine;

public class DifficultyCtrl : MonoBehaviour {
	public Difficulty current = Difficulty.Easy;
	public static DifficultyCtrl self;
	
	void Awake()
	{
		self =  this;
	}
	
	void OnEnable()
	{
		current = Difficulty.Easy;
	}
	
	// Update is called once per frame
	void LateUpdate () {
	
	}
	
	public void BtnDifficultySelect(BtnDifficultySelect btn)
	{
		current = btn.difficulty;
	}
}

/*
 * Below a third of HP, pulses the scale and plays the clip up to four times; recovering restores
 * the scale saved in Start and resets the count.
 */
using UnityEngine;

public class HeartBeatingEvent : MonoBehaviour {
	
	public TweenScale tween;
	
	public UISlider sliHP;
	
	protected Vector3 locScale;
	protected int playCount = 0;
	
	void Start(){
		locScale = transform.localScale;
	}
	
	void LateUpdate(){
		if(sliHP.sliderValue < 0.33f){
			tween.enabled = true;
			if(playCount < 4 && !audio.isPlaying){
				playCount ++;
				audio.Play();
			}
		}else{
			tween.enabled = false;
			audio.Stop();
			transform.localScale = locScale;
			playCount = 0;
		}
	}
}

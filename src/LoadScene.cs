/*
 * After the delay passed to Init, loads the scene named in GM.currentSceneName.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour {
	public void Init(float waitTime)
	{
		Invoke("GoToNextScene", waitTime);
	}
	
	void GoToNextScene()
	{
		Debug.Log("scene");
		Application.LoadLevel(GM.currentSceneName);
	}
}

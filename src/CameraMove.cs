using UnityEngine;

public class CameraMove : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		Init();
	}

	void Init()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("path", iTweenPath.GetPath("path"), "time", 240.0f, "LoopType", "pingPong", "EaseType", "linear"));
	}
		
	// Update is called once per frame
	void Update () 
	{
	
	}
}

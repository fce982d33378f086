/*
 * Each time this component is enabled, it hides every object in panels.
 */
using UnityEngine;

public class RadioPanel : MonoBehaviour {

	public GameObject[] panels;

	private void OnEnable()
	{
		for(int i = 0;i < panels.Length;i++)
		{
			KMTools.SetActive(panels[i],false);
		}
	}
}

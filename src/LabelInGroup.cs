using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

[ExecuteInEditMode]
public class LabelInGroup : MonoBehaviour
{
	public UILabel labTarget;

	private void Start()
	{
		if(labTarget == null)
		{
			labTarget = GetComponentInChildren<UILabel>();
		}
	}
}

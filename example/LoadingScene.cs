// The Loading scene as the host builds it: the loading controller and its tip label.
using UnityEngine;
using static Prefabs;

public static class LoadingScene
{
	public static LoadingController controller;
	public static UILabel labTip;

	public static void Build()
	{
		GameObject root = new GameObject("UI Root");
		root.SetActive(false);
		Camera cam = Add<Camera>("Camera", root);
		cam.orthographic = true;
		cam.gameObject.AddComponent<UICamera>();
		labTip = Label("LabTip", root, 0, -250);
		controller = Add<LoadingController>("LoadingController", root);
		controller.labTip = labTip;
		root.SetActive(true);
	}
}

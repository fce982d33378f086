/*
 * On click, skips the plot that is currently playing, through PlotCtrl.
 */
using UnityEngine;

public class BtnSkipPlot : MonoBehaviour {

	void OnClick()
	{
		PlotCtrl.self.SkipCurrentPlot();
	}


}

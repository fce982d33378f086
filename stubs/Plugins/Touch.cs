// Stand-in for DetectTouchMovement (two-finger turn gesture): the change of angle between two
// touches since the last Calculate.
using UnityEngine;

public static class DetectTouchMovement
{
	public static float turnAngleDelta; // degrees, counter-clockwise on screen
	static float lastAngle;
	static bool hadTwo;

	public static void Calculate()
	{
		turnAngleDelta = 0f;
		if (Input.touchCount != 2) { hadTwo = false; return; }
		Vector2 a = Input.GetTouch(0).position, b = Input.GetTouch(1).position;
		float angle = (float)(System.Math.Atan2(b.y - a.y, b.x - a.x) * 180.0 / System.Math.PI);
		if (hadTwo)
		{
			turnAngleDelta = angle - lastAngle;
			if (turnAngleDelta > 180f) turnAngleDelta -= 360f;
			else if (turnAngleDelta < -180f) turnAngleDelta += 360f;
		}
		lastAngle = angle;
		hadTwo = true;
	}
}

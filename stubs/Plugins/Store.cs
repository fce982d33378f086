// Stand-in for the offer-wall and analytics SDKs: Tapjoy (TapjoyPlugin, and its KMTapjoy event
// glue) and YouMi (KMYouMi). A service with no offers to show: points stay 0 unless a test sets
// them; events are logged.
using UnityEngine;

public static class TapjoyPlugin
{
	public static int tapPoints; // the player's balance (tests set it; no offer is ever completed here)

	public static int QueryTapPoints() { return tapPoints; }

	public static void SpendTapPoints(int points)
	{
		tapPoints = System.Math.Max(0, tapPoints - points);
		Debug.Log("Tapjoy: spent " + points + " points, " + tapPoints + " left");
	}

	public static void ShowOffers() { Debug.Log("Tapjoy: no offers to show"); }
}

public class KMTapjoy
{
	public static readonly KMTapjoy instance = new KMTapjoy();

	public void NewTapjoyEvent(string name)
	{
		Debug.Log("Tapjoy event: " + name);
	}
}

public static class KMYouMi
{
	public static int points; // the player's balance (tests set it; no offer is ever completed here)

	public static int PointsRemained() { return points; }

	public static void PointsClear()
	{
		points = 0;
		Debug.Log("YouMi: points cleared");
	}

	public static void ShowYouMiWall() { Debug.Log("YouMi: no offers to show"); }
}

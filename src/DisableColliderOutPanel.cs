/*
 * Turns off the colliders of items scrolled outside a clipped NGUI panel, so hidden items cannot
 * be clicked. Each LateUpdate compares the panel's clip offset on the scroll axis with the last
 * recorded value. Only when that offset has moved does it re-test every item against the topOrLeft
 * and bottomOrRight markers.
 */
using UnityEngine;

public class DisableColliderOutPanel : MonoBehaviour
{
	public UIPanel panel;
	protected float previousX;
	protected float previousY;
	public Transform topOrLeft;
	public Transform bottomOrRight;
	public Collider[] items;
	public bool isHorizontal;

	void Start()
	{
		previousX = panel.clipRange.z;
		previousY = panel.clipRange.w;
	}

	void LateUpdate()
	{
		if (isHorizontal)
		{
			if (previousX != panel.clipRange.x)
			{
				foreach (Collider item in items)
				{
					// Horizontal case: an item stays clickable only while its x lies between
					// topOrLeft (left edge) and bottomOrRight (right edge).
					if (item.transform.position.x < topOrLeft.position.x || item.transform.position.x > bottomOrRight.position.x)
					{
						if (item.enabled)
						{
							item.enabled = false;
						}
					}
					else if (!item.enabled)
					{
						item.enabled = true;
					}
				}
				previousX = panel.clipRange.x;
			}
		}
		else if (previousY != panel.clipRange.y)
		{
			foreach (Collider item in items)
			{
				// Vertical case: an item stays clickable only while its y lies between
				// bottomOrRight (lower edge) and topOrLeft (upper edge).
				if (item.transform.position.y < bottomOrRight.position.y || item.transform.position.y > topOrLeft.position.y)
				{
					if (item.enabled)
					{
						item.enabled = false;
					}
				}
				else if (!item.enabled)
				{
					item.enabled = true;
				}
			}
			previousY = panel.clipRange.y;
		}
	}
}

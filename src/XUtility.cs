/*
 * Static helpers for reparenting transforms, resetting NGUI clipping panels and mapping a world
 * point between two cameras.
 */
using UnityEngine;

public class XUtility : MonoBehaviour
{
	/// <summary>
	/// Reparents the child and snaps it to the parent's origin at unit scale. The two variants
	/// below keep the old local scale, or both the local scale and the local position.
	/// </summary>
	public static void SetParent(Transform parent, Transform child)
	{
		child.parent = parent;
		child.localPosition = Vector3.zero;
		child.localScale = Vector3.one;
	}

	public static void SetParentKeepScale(Transform parent, Transform child)
	{
		Vector3 sc = child.localScale;
		child.parent = parent;
		child.localPosition = Vector3.zero;
		child.localScale = sc;
	}

	public static void SetParentKeepScaleAndPos(Transform parent, Transform child)
	{
		Vector3 sc = child.localScale;
		Vector3 lp = child.localPosition;
		child.parent = parent;
		child.localPosition = lp;
		child.localScale = sc;
	}
	
	/// <summary>
	/// Zeroes the panel's local y and sets the clip center y to minus half the clip height; for
	/// example, a height of 300 gives -150. The overload below takes the center y directly.
	/// </summary>
	public static void ResetClippingPanelPos(UIPanel panel)
	{
		if(panel != null)
		{
			Vector3 lp = panel.transform.localPosition;
			lp.y = 0;
			panel.transform.localPosition = lp;
			
			Vector4 range =  panel.clipRange;
			range.y = -(range.w * 0.5f);
			panel.clipRange = range;
		}
	}
	public static void ResetClippingPanelPos(UIPanel panel, float centerY)
	{
		if(panel != null)
		{
			Vector3 lp = panel.transform.localPosition;
			lp.y = 0;
			panel.transform.localPosition = lp;
			
			Vector4 range =  panel.clipRange;
			range.y = centerY;
			panel.clipRange = range;
		}
	}
	
	/// <summary>
	/// Projects pos to the screen with from, then back to the world with to. The screen depth from
	/// the first camera is reused as the distance for the second.
	/// </summary>
	public static Vector3 FromCamToCam(Camera from, Camera to, Vector3 pos)
	{
		Vector3 screenPos = from.WorldToScreenPoint(pos);
		return to.ScreenToWorldPoint(screenPos);
	}
}

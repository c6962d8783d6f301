using UnityEngine;

/// <summary>
/// Sits on the root of a character drawn from several widgets and moves all their depths
/// together, so the character can be layered as one piece.
/// </summary>
public class CharAssetController : MonoBehaviour
{
	/// <summary>
	/// Depth of the lowest widget of the character.
	/// </summary>
	public int baseDepth;

	/// <summary>
	/// Shifts every widget under this object (inactive ones too) by the same amount, so the
	/// lowest one gets depth and their order stays as it is.
	/// </summary>
	public void reArrangeDepth(int depth)
	{
		baseDepth = depth;
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
		if (widgets.Length == 0)
			return;
		int lowest = widgets[0].depth;
		foreach (UIWidget widget in widgets)
		{
			if (widget.depth < lowest)
				lowest = widget.depth;
		}
		int shift = depth - lowest;
		foreach (UIWidget widget in widgets)
		{
			widget.depth += shift;
		}
	}
}

/*
 * One row of a scrolling list that reports to its InfiniteList when it scrolls out of the panel's
 * view. Visibility is checked only while the draggable panel has vertical momentum. Only a change
 * from visible to hidden starts ItemIsInvisible with ItemNumber.
 */
using UnityEngine;

public class InfiniteItem : MonoBehaviour {

	public UIWidget Widget;
	public UIPanel PanelObject;
	public InfiniteList ListPopulator;
	public int ItemNumber;
	public int ItemDataIndex = 0;
	
	private bool isVisible = true;
	
	// Use this for initialization
	void Start () {
		transform.localScale = Vector3.one;
	}
	
	// Update is called once per frame
	void Update () {
		if (Mathf.Abs(ListPopulator.DraggablePanel.currentMomentum.y) > 0) 
		{
			CheckVisibilty();
		}
	}
	
	public bool VerifyVisibility()
	{
		return PanelObject.IsVisible(Widget);
	}
	
	
	void CheckVisibilty()
	{
		bool visible = PanelObject.IsVisible(Widget);
		
		if (visible != isVisible) 
		{
			isVisible = visible;

			if (!isVisible)
			{
				StartCoroutine(ListPopulator.ItemIsInvisible(ItemNumber));
			}
		}
	}
}

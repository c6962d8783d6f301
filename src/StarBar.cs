using UnityEngine;
using System.Collections.Generic;

public class StarBar : MonoBehaviour {

	// gui var
	public UITable StarsContainer;
	public List<UISprite> StarsList;
	
	#region MonoBehaviour
	
    // use  for initialization
	void Start () {
	}
	
	// update is called once per frame
	void Update () {
	}
	#endregion
	
	/// <summary>
	/// 星星發亮
	/// </summary>
	public void SetStars(int number)
	{
		if(StarsList == null) Debug.LogError("StarsList is null.");
		for(int i=0; i<StarsList.Count; i++)
		{
			if(StarsList[i].gameObject.activeSelf)
			{
				StarsList[i].gameObject.SetActive(false);	
			}
		}
		
		for(int i=0; i<number; i++)
		{
			StarsList[i].gameObject.SetActive(true);
		}
		// Reposition runs after the toggles so the table lays out only the active stars.
		StarsContainer.Reposition();
	}
}

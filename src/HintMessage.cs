/*
 * Shows hint strings as rows under the child "Grid". Each row is made from a prefab loaded from
 * Resources and tinted with the color picked in the inspector. A coroutine adds one row every 0.08
 * seconds. The prefab and grid are looked up on the first row rather than at startup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HintMessage : MonoBehaviour {

	[SerializeField] private HintColor m_Color;
	public enum HintColor{
		Green,
		Yellow,
		Red,
		Blue,
		White
	}

	private GameObject hintMessageRoll;
	private UIGrid grid;
	private int cnt;

	private void SetReference(){
		if (hintMessageRoll == null) {
			hintMessageRoll = Resources.Load ("Prefabs/HintMessageRoll") as GameObject;
		}

		if(grid == null){
			grid = transform.FindChild ("Grid").GetComponent<UIGrid> ();
		}
	}

	public void ShowHint(string hintString){
		List<string> temp = new List<string> ();
		temp.Add (hintString);
		ShowHint (temp);
	}

	public void ShowHint(List<string> hintString){
		// Each call starts its own PlayList, so lists passed in overlapping calls interleave their
		// rows.
		StartCoroutine ("PlayList", hintString);
	}

	IEnumerator PlayList(List<string> hintString){
		while (hintString.Count != 0) {
			PlayOneRoll (hintString [0]);
			// Removing the first entry empties the caller's list as rows are shown.
			hintString.Remove (hintString [0]);
			yield return new WaitForSeconds (0.08f);
		}
	}

	private void PlayOneRoll(string hintString){
		SetReference ();

		GameObject tempRoll = NGUITools.AddChild (grid.gameObject, hintMessageRoll);
		tempRoll.GetComponent<HintMessageRoll>().SetText(hintString, GetHintColor());
		// The counter keeps row names distinct, for example hintMessageRoll0, then
		// hintMessageRoll1.
		tempRoll.name = "hintMessageRoll" + cnt.ToString();
		grid.AddChild (tempRoll.transform);
		grid.Reposition ();
		cnt++;
	}

	private Color GetHintColor(){
		switch (m_Color) {
		case HintColor.Green:
			return Color.green;
		case HintColor.Yellow:
			return Color.yellow;
		case HintColor.Red:
			return Color.red;
		case HintColor.Blue:
			return Color.blue;
		case HintColor.White:
		// Any other enum value also falls back to white.
		default:
			return Color.white;
		}
	}
	// Update is called once per frame
	void Update () {
	}
}

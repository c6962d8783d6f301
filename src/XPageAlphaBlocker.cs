/*
 * Copies the alpha of a UIWidget on the same object into alpha at Awake, keeping 1 otherwise.
 */
using UnityEngine;

public class XPageAlphaBlocker : MonoBehaviour {
	
	public float alpha = 1.0f; 
	
	// Use this for initialization
	void Awake () {		
		UIWidget wid = GetComponent<UIWidget>();
		if (wid != null)
		{
			alpha = wid.alpha;
		}
	}
	
}

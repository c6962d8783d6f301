/*
 * show_r_man sends the message named by methodName to Target.
 */
using UnityEngine;

public class AnimationReciever_intro : MonoBehaviour {
	
	public GameObject Target;	
	public string methodName = string.Empty;
	
	private void show_r_man()
	{
		Target.SendMessage(methodName);
	}
}

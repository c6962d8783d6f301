/*
 * font_events sends the message named by methodName to Target.
 */
using UnityEngine;

public class AnimationReciever_font : MonoBehaviour 
{
	public GameObject Target;
	public string methodName = string.Empty;

	private void font_events()
	{
		Target.SendMessage(methodName);
	}
}

/*
 * fight_events sends the message named by methodName to Target.
 */
using UnityEngine;

public class AnimationReciever_r : MonoBehaviour 
{
	public GameObject Target;
	public string methodName = string.Empty;
	
	private void fight_events()
	{
		Target.SendMessage(methodName);
	}
}

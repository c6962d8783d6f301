/*
 * skill_end sends the message named by methodName to Target.
 */
using UnityEngine;

public class AnimationReciever_skill : MonoBehaviour
{
	public GameObject Target;
	public string methodName = string.Empty;
	
	private void skill_end()
	{
		Target.SendMessage(methodName);
	}
}

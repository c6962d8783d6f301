/*
 * show_t_man_ball sends the message named by methodName to Target.
 */
using UnityEngine;

public class AnimationReciever_t_ball : MonoBehaviour
{
	public GameObject Target;
	public string methodName = string.Empty;
	
	private void show_t_man_ball()
	{
		Target.SendMessage(methodName);
	}
}

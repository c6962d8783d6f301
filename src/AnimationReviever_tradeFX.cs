/*
 * Forwards two animation-event callbacks to Target by sending it the configured methodName
 * message, with no receiver required.
 */
using UnityEngine;

public class AnimationReviever_tradeFX : MonoBehaviour
{
	public GameObject Target;

	public string methodName = string.Empty;

	public void magic_sfx_end()
	{
		this.Target.SendMessage(this.methodName, SendMessageOptions.DontRequireReceiver);
	}

	public void Sign_a_end()
	{
		this.Target.SendMessage(this.methodName, SendMessageOptions.DontRequireReceiver);
	}
}

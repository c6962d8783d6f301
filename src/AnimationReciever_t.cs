/*
 * Forwards three calls to Target through SendMessage; fight_events is relayed under the name
 * t_fightEvent.
 */
using UnityEngine;

public class AnimationReciever_t : MonoBehaviour
{
	public GameObject Target;
	
	private void fight_events()
	{
		Target.SendMessage("t_fightEvent");
	}
	
	private void homerun_font()
	{
		Target.SendMessage("homerun_font");
	}
	
	private void homerun_end()
	{
		Target.SendMessage("homerun_end");
	}
}

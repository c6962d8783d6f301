/*
 * Relays calls to Target through SendMessage: the two show methods pass true or false to
 * ithemshowEvent, and the others forward game_start, game_end and win_fail.
 */
using UnityEngine;

public class AnimationReciever_door : MonoBehaviour 
{
	public GameObject Target;
	
	private void ithemshow_in()
	{
		Target.SendMessage("ithemshowEvent",true);
	}
	
	private void ithemshow_out()
	{
		Target.SendMessage("ithemshowEvent",false);
	}
	
	private void game_star()
	{
		Target.SendMessage("game_start");
	}
	
	private void game_end()
	{
		Target.SendMessage("game_end");
	}
	
	private void win_fail()
	{
		Target.SendMessage("win_fail");
	}
}

/*
 * Repeats OnPressEvents while the button is held: once at press, then each time the held timer
 * exceeds 0.4 seconds, after which the timer restarts. Release only stops and resets the timer;
 * this class never executes OnReleaseEvents.
 */
using UnityEngine;
using System.Collections.Generic;

public class ContinuouslyButton : MonoBehaviour {

	private bool isPressed;
	private float startPressTime; 
	private float longClickDuration = 0.4f;

	public List<EventDelegate> OnPressEvents = new List<EventDelegate>();
	public List<EventDelegate> OnReleaseEvents = new List<EventDelegate>();
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (isPressed)
		{
			if (startPressTime > longClickDuration)
			{
				startPressTime = 0;
				EventDelegate.Execute(OnPressEvents);
			}
			else
			{
				startPressTime += Time.deltaTime;
			}
		}
	}

	void OnPress(bool pressed)
	{
		if (pressed)
		{
			EventDelegate.Execute(OnPressEvents);
			isPressed = true;
		}
		else
		{
			startPressTime = 0;
			isPressed = false;
		}
	}
}

/*
 * Counts a float number of seconds down, subtracting the frame time it has gathered each time that
 * total reaches interval, and writes the rounded-up value to DisplayLabel in the chosen format. At
 * zero it calls OnCountdownEnd, then restarts from reCountSeconds when loop is set, or stops
 * otherwise. Real time spent between an application pause and the next focus is added to the
 * following frame's delta, so the count keeps pace with the wall clock.
 */
using UnityEngine;

public class Counter : MonoBehaviour {
	public System.Action OnCountdownEnd;
	public string title = string.Empty;
	public UILabel DisplayLabel;
	public DisplayType displayType;
	public bool loop = true;

	public int reCountSeconds = 15;
	float _Seconds = 999;
	public float interval = 1f;
	bool stop = false;
	float _currentTime = 0;

	public float Seconds {
		set {
			_Seconds = value;
			if (DisplayLabel != null) {
				// Rounded up, so 0.3 s left still shows 1; for example, 3725 shows as 01:02:05 in
				// Hour format.
				int s = Mathf.CeilToInt(_Seconds);
				if(displayType == DisplayType.Hour) {
					DisplayLabel.text = title + (s / 60 / 60).ToString("00") + ":" + (s / 60 % 60).ToString("00") + ":" + (s % 60).ToString("00");
				} else if(displayType == DisplayType.Day) {
					DisplayLabel.text = title + (s / 60 / 60 / 24).ToString("00") + 
						"Day," + (s / 60 / 60 % 24).ToString("00") + 
						"h," + (s / 60 % 60).ToString("00") + "m";
				} else if(displayType == DisplayType.Custom) {
					DisplayLabel.text = s.ToString();
				}
			}
		}
		get {
			return _Seconds;
		}
	}

	float TimeDuringPause = 0;
	System.DateTime last;
	bool paused = false;
	
	public enum DisplayType {
		Hour, 
		Day, 
		Custom
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (stop)
			return;
		
		float currentDelta = Time.deltaTime;
		if(TimeDuringPause > 0) {
			currentDelta += TimeDuringPause;
			TimeDuringPause = 0;
		}
		_currentTime += currentDelta;

		if (_currentTime >= interval) {
			// Subtracts all the gathered time, not interval, so no time is lost when frames
			// overshoot it.
			Seconds = Seconds - _currentTime;
			_currentTime = 0;
			if (_Seconds <= 0)
			{
				if (OnCountdownEnd != null)
					OnCountdownEnd();
				
				if (loop) {
					if (reCountSeconds > 0) {
						_Seconds = reCountSeconds;
					}
				} else {
					Stop();
				}
			}
		}
	}
	
	public void Stop() {
		stop = true;
		Seconds = 0;
	}
	
	public void Run() {
		stop = false;
	}
	
	public void Reset( int seconds, bool bloop = false ) {
		_currentTime = 0;
		Seconds = reCountSeconds = seconds;
		stop = false;
		loop = bloop;
	}
	
	private void OnApplicationPause()
	{
		if(paused)
			return;
		last = System.DateTime.Now;
		paused = true;
	}
	
	private void OnApplicationFocus()
	{
		if(paused)
		{
			// Wall-clock seconds since the first pause, used once by the next Update.
			TimeDuringPause = System.Convert.ToSingle((System.DateTime.Now - last).TotalSeconds);
			print ("pause" + TimeDuringPause);
			paused = false;
		}
	}
	
	public bool Counting {
		get {
			return !stop;
		}
	}
}

/*
 * Cycles the UIWidget colour on this object through the added colours, blending each colour into
 * the next over m_time seconds and wrapping from the last back to the first. Awake finds the
 * widget; Play does nothing without it. At least one colour must be added before Play, and a
 * single colour stays constant.
 */
using UnityEngine;
using System.Collections.Generic;

public class XColorBlending : MonoBehaviour {
	public float m_time = 2.0f;

	private UIWidget _m_widget;

	private float _m_time;

	private List<Color> _m_colorList = new List<Color>();

	private bool _m_isPlaying;

	private int _m_index;

	public void AddColor(Color color){
		_m_colorList.Add (color);
	}

	public void ClearAllColor(){
		_m_isPlaying = false;
		_m_colorList.Clear ();
	}

	public void Play(){
		if (_m_widget != null) {
			_m_time = Time.time;
			_m_isPlaying = true;
			_m_index = 0;
		}
	}

	void Awake(){
		_m_widget = GetComponent<UIWidget>();
	}

	void Update () {
		if (_m_isPlaying) {
			float indexInTime = Time.time - _m_time;

			if(indexInTime <= m_time) {
				// lerpPercent runs from 0 to 1 across one segment; for example, 1 second into a
				// 2-second segment it is 0.5.
				float lerpPercent = (Time.time - _m_time) / m_time;
				_m_widget.color = Color.Lerp(_m_colorList [_m_index], _m_colorList[(_m_index + 1) % _m_colorList.Count], lerpPercent);
			} else {
				// On the frame a segment ends the colour is not updated. The next segment starts
				// from the next index, so with three colours index 2 blends back into index 0.
				_m_time = Time.time;
				_m_index = (_m_index + 1 ) % _m_colorList.Count;
			}
		}
	}
}

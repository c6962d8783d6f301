/*
 * Animates a UISlider from its current value to target / total over m_timeOfValChange seconds,
 * showing progress as "n/total" in m_label. The component stays disabled while idle, so Update
 * runs only between OnValueChanged and the end of the animation. With m_autoShowHide set, the
 * object is shown on each change and hidden m_timeOfDelayOff seconds after the animation ends.
 */
using UnityEngine;
using System.Collections;

public class XSliderShow : MonoBehaviour {
	public UILabel m_label;

	public float m_timeOfValChange = 0.5f;
	public float m_timeOfDelayOff = 0.25f;
	public bool m_autoShowHide = true;

	UISlider _m_slider = null;
	float _m_currentVal = 1f;
	float _m_targetVal;
	float _m_timeCount;

	int _m_target;
	int _m_total;

	public void OnValueChanged(int target, int total) {
		if (m_autoShowHide) {
			gameObject.SetActive(true);
		}
		_m_targetVal = (float)target / (float)total;
		_m_currentVal = _m_slider.sliderValue;
		_m_target = target;
		_m_total = total;
		if (m_label != null) {
			// Truncates the count taken from the slider's fraction: total 10 at 0.37 shows 3/10.
			m_label.text = ((int)(_m_total * _m_slider.value)).ToString() + "/" + _m_total.ToString();
		}
		_m_timeCount = 0f;
		enabled = true;
	}
	void Awake () {
		_m_slider = GetComponent<UISlider>();
	}

	// Use this for initialization
	void Start () {
		if (m_autoShowHide) {
			gameObject.SetActive(false);
		}
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (_m_timeCount >= m_timeOfValChange) {
			// Snaps to the exact target so the label ends on the real count rather than a
			// truncated one.
			_m_slider.value = _m_targetVal;
			if (m_label != null) {
				m_label.text = _m_target.ToString() + "/" + _m_total.ToString();
			}
			if (m_autoShowHide) {
				StartCoroutine("CountTimeOfDelayOff");
			}
			enabled = false;
			return;
		}
		float val = _m_timeCount / m_timeOfValChange;
		_m_slider.value = Mathf.Lerp(_m_currentVal, _m_targetVal, val);

		if (m_label != null) {
			m_label.text = ((int)(_m_total * _m_slider.value)).ToString() + "/" + _m_total.ToString();
		}
		_m_timeCount += Time.deltaTime;
	}

	IEnumerator CountTimeOfDelayOff() {
		yield return new WaitForSeconds(m_timeOfDelayOff);
		gameObject.SetActive(false);
	}
}

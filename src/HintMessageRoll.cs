/*
 * Shows a one-off hint label that shrinks from 1.6x to normal size, holds, fades out and then
 * removes itself. SetText finds the child label once, sets its text and colour, and starts a chain
 * in which each iTween step names the next method by string. The scale tween ends in DelayFadeOut,
 * which schedules FadeOut one second later. The fade's completion repositions the parent UIGrid
 * and destroys this object.
 */
using System;
using UnityEngine;

public class HintMessageRoll : MonoBehaviour
{
	private UILabel label;

	public void SetText(string text, Color col)
	{
		this.SetReference();
		this.label.text = text;
		this.label.color = col;
		this.label.transform.localScale = Vector3.one * 1.6f;
		this.Play();
	}

	private void SetReference()
	{
		if (this.label == null)
		{
			this.label = base.transform.FindChild("label").GetComponent<UILabel>();
			this.label.alpha = 1f;
			this.label.gameObject.layer = 9;
		}
	}

	private void Play()
	{
		this.FadeIn();
	}

	private void FadeIn()
	{
		// Timing is a 0.2 s shrink, a 1 s hold and a 0.8 s fade, so a hint stays about 2 s on
		// screen.
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			this.label.transform.localScale.x,
			"to",
			1f,
			"time",
			0.2f,
			"easetype",
			iTween.EaseType.easeInQuart,
			"onupdate",
			"OnScaleUpdateCallback",
			"oncomplete",
			"DelayFadeOut"
		}));
	}

	private void DelayFadeOut()
	{
		base.Invoke("FadeOut", 1f);
	}

	private void FadeOut()
	{
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			this.label.alpha,
			"to",
			0f,
			"time",
			0.8f,
			"easetype",
			iTween.EaseType.easeInQuart,
			"onupdate",
			"OnFadeUpdateCallback",
			"oncomplete",
			"OnFadeOunFinish"
		}));
	}

	private void OnFadeUpdateCallback(float alpha)
	{
		this.label.alpha = alpha;
	}

	private void OnScaleUpdateCallback(float labelScale)
	{
		this.label.transform.localScale = Vector3.one * labelScale;
	}

	private void OnFadeOunFinish()
	{
		// The parent must carry a UIGrid so that the remaining hints close the gap.
		base.transform.parent.GetComponent<UIGrid>().Reposition();
		UnityEngine.Object.Destroy(base.gameObject);
	}
}

/*
 * Flies this card toward the object given to SetEndTarget, shrinking it to quarter scale over 0.16
 * s while moving it there over 0.18 s, then hides it. SetEndTarget must be called before Play,
 * which reads the target's world position once at the start.
 */
using UnityEngine;

public class TransactionCardAnimation : MonoBehaviour
{
	private GameObject targetObj;

	public void SetEndTarget(GameObject go)
	{
		this.targetObj = go;
	}

	public void Play()
	{
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			base.transform.localScale.x,
			"to",
			0.25f,
			"time",
			0.16f,
			"easetype",
			iTween.EaseType.linear,
			"onupdate",
			"OnScaleUpdate"
		}));
		// The move outlasts the scale tween, so its completion is the one that hides the card.
		iTween.MoveTo(base.transform.gameObject, iTween.Hash(new object[]
		{
			"position",
			this.targetObj.transform.position,
			"time",
			0.18f,
			"easetype",
			iTween.EaseType.linear,
			"oncomplete",
			"AnimationFinish"
		}));
	}

	private void OnScaleUpdate(float scaleValue)
	{
		base.transform.localScale = Vector3.one * scaleValue;
	}

	private void AnimationFinish()
	{
		base.gameObject.SetActive(false);
	}
}

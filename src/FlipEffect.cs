/*
 * Flips an object with iTween in two halves. StartFlip runs the start action and rotates linearly
 * to RotateTo. flipBack then runs the midpoint action and eases back to zero rotation, and
 * onFinished runs the completion action. Each half takes AnimationTime / 2, so the default of 0.5
 * gives 0.25 seconds each.
 */
using UnityEngine;
using System.Collections;


public class FlipEffect : MonoBehaviour {


	public float AnimationTime = 0.5f;

	public Vector3 RotateTo = new Vector3(0, 90f, 0);


	void Awake(){
		if (AnimationTime <= 0){
			Debug.LogError("[FlipEffect] : \"AnimationTime\" cannot be less than zero.");
		}
	}


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


	private System.Action onStartAction;
	private System.Action onRotatedAction;
	private System.Action onCompleteAction;

	public void SetAction(System.Action onStart, System.Action onRotated, System.Action onComplete){
		onStartAction   = (onStart   != null)? onStart   : null;
		onRotatedAction = (onRotated != null)? onRotated : null;
		onCompleteAction = (onComplete != null)? onComplete : null;
	}


	public void StartFlip(){
		if (onStartAction != null){
			onStartAction();
		}

		Hashtable ht = new Hashtable();
		ht.Add("rotation",   RotateTo);
		ht.Add("time",       (AnimationTime/2));
		ht.Add("easetype",  iTween.EaseType.linear);
		ht.Add("oncompletetarget", this.gameObject);
		// iTween calls the completion method by name on this GameObject, so renaming flipBack or
		// onFinished breaks the chain without a compile error.
		ht.Add("oncomplete", "flipBack");
		iTween.RotateTo(gameObject, ht);
	}


	void flipBack(){
		if (onRotatedAction != null){
			onRotatedAction();
		}

		Hashtable ht = new Hashtable();
		ht.Add("rotation",   new Vector3(0, 0, 0));
		ht.Add("time",       (AnimationTime/2));
		ht.Add("easetype",  iTween.EaseType.easeOutQuad);
		ht.Add("oncompletetarget", this.gameObject);
		ht.Add("oncomplete", "onFinished");
		iTween.RotateTo(gameObject, ht);
	}

	void onFinished(){
		if (onCompleteAction != null){
			onCompleteAction();
		}
	}
}

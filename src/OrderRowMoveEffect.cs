/*
 * Slides this object sideways off by 500 units, calls the caller's delegate, jumps it to the
 * mirror offset on the other side, then slides it back to where it began. Two iTween.ValueTo
 * tweens of 0.5 s each drive it, with ease-in out and ease-out back. For example, with originalX 0
 * and Left, x tweens 0 to -500, the delegate runs, x jumps to +500, then x tweens 500 to 0. iTween
 * calls moveOnUpdate and the completion methods by their string names on this gameObject, so
 * renaming them breaks the chain without a compile error.
 */
using UnityEngine;
using System.Collections;

public class OrderRowMoveEffect : MonoBehaviour {
	public enum RowMoveSide{
		Left,
		Right
	}

	public delegate void OnRowMoveOut();

	private float fromValue;
	private float toValue;
	private float originalX;
	private float leftOffectX = -500.0f;
	private float rightOffectX = 500.0f;
	private RowMoveSide moveSide;
	private OnRowMoveOut onRowMoveOut;

	void Start () {
	
	}

	void Update () {
	
	}

	public void Play(RowMoveSide side, OnRowMoveOut dele){
		onRowMoveOut = dele != null? dele : null;

		moveSide = side;
		// The row returns to whatever x it had when Play was called.
		originalX = transform.localPosition.x;
		if (moveSide == RowMoveSide.Left){
			toValue = originalX + leftOffectX;
		}
		else{
			toValue = originalX + rightOffectX;
		}
		firstMoveStep();
	}

	private void firstMoveStep(){
		var ht = new Hashtable();
		// "from" reads the current x rather than originalX, and each step builds a fresh Hashtable
		// for iTween's ValueTo.
		ht.Add("from",this.transform.localPosition.x);
		ht.Add("to",this.toValue);
		ht.Add("onupdatetarget",this.gameObject);
		ht.Add("onupdate","moveOnUpdate");
		ht.Add("time",0.5f);
		ht.Add("easetype",iTween.EaseType.easeInCubic);
		ht.Add("oncompletetarget",this.gameObject);
		ht.Add("oncomplete","firstMoveStepOnComplete");
		iTween.ValueTo(this.gameObject, ht);
	}

	private void secondMoveStep(){
		var ht = new Hashtable();
		ht.Add("from",this.transform.localPosition.x);
		ht.Add("to",this.toValue);
		ht.Add("onupdatetarget",this.gameObject);
		ht.Add("onupdate","moveOnUpdate");
		ht.Add("time",0.5f);
		ht.Add("easetype",iTween.EaseType.easeOutCubic);
		ht.Add("oncompletetarget",this.gameObject);
		ht.Add("oncomplete","secondMoveStepOnComplete");
		iTween.ValueTo(this.gameObject, ht);
	}

	/// <summary>
	/// Only x is tweened; y and z are kept from the current position on each update.
	/// </summary>
	private void moveOnUpdate(float newValue){
		transform.localPosition = new Vector3(newValue,transform.localPosition.y,transform.localPosition.z);
	}

	private void firstMoveStepOnComplete(){
		// The delegate runs while the row sits at its off-side end, before the jump to the other
		// side.
		if (onRowMoveOut != null){
			onRowMoveOut();
		}
		if (moveSide == RowMoveSide.Left){
			toValue = originalX;
			// Subtracting the offset mirrors it: for Left, originalX - (-500) puts the row 500
			// units to the right before it slides back.
			transform.localPosition = new Vector3(originalX - leftOffectX,transform.localPosition.y,transform.localPosition.z);
		}
		else{
			toValue = originalX;
			transform.localPosition = new Vector3(originalX - rightOffectX,transform.localPosition.y,transform.localPosition.z);
		}
		secondMoveStep();
	}

	/// <summary>
	/// Nothing more happens once the row is back, and onRowMoveOut stays set until the next Play.
	/// </summary>
	private void secondMoveStepOnComplete(){

	}
}

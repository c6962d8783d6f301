/*
 * Plays a card-flip rotation with iTween. StartFlip turns the object to 90 degrees around Y,
 * flipBack turns it back to 0, and onFinished ends the flip. The optional actions from SetAction
 * fire at the start, at the edge-on midpoint and at completion.
 */
using UnityEngine;
using System.Collections;

public class TestComponent : MonoBehaviour
{
    public float AnimationTime = 0.5f;

    // 動畫開始事件
    private System.Action onStartAction;
    // 翻轉90度事件
    private System.Action onRotatedAction;
    // 動畫結束事件
    private System.Action onCompleteAction;

    #region MonoBehaviour
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    #endregion

    // 設定事件
    public void SetAction(System.Action onStart, System.Action onRotated, System.Action onComplete)
    {
        this.onStartAction = onStart != null ? onStart : null;
        this.onRotatedAction = onRotated != null ? onRotated : null;
        this.onCompleteAction = onComplete != null ? onComplete : null;
    }

	// 開始翻轉
	public void StartFlip(){
        if (this.onStartAction != null) this.onStartAction();
		Hashtable param = new Hashtable();
		param.Add("rotation", new Vector3(0f, 90f, 0f));
		// Each half takes AnimationTime / 2: with 0.5 there are two 0.25-second halves, the first
		// linear and the second easing out.
		param.Add("time", AnimationTime / 2f);
		param.Add("easetype", iTween.EaseType.linear);
		param.Add("oncompletetarget",gameObject);
		// iTween calls the next step by method name on this object, so renaming flipBack or
		// onFinished breaks the chain.
		param.Add("oncomplete","flipBack");
		iTween.RotateTo(gameObject,param);
	}
	
	 // 翻轉回來
	private void flipBack(){
        if (this.onRotatedAction != null) this.onRotatedAction();
        Hashtable param = new Hashtable();
		param.Add("rotation", new Vector3(0f, 0f, 0f));
		param.Add("time", AnimationTime / 2f);
		param.Add("easetype", iTween.EaseType.easeOutQuad);
		param.Add("oncompletetarget",gameObject);
		param.Add("oncomplete","onFinished");
		iTween.RotateTo(gameObject,param);
    }

    // 動畫完成
	void onFinished(){
        if (this.onCompleteAction != null) this.onCompleteAction();
	}
}

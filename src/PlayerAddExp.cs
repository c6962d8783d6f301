/*
 * Its widgets are disabled at Start and enabled by PlayAdd or PlayLevelUp. These play the add_exp
 * or the add_expup clip, the latter with an optional sound. animationOnFinished hides the widgets
 * again after a given delay.
 */
using UnityEngine;
using System.Collections;

public class PlayerAddExp : MonoBehaviour {
	
    #region GUI 變數
    public Animation AnimObject;
    private float clipTime;
    public AudioClip Sounds;
    #endregion

    #region MonoBehaviour
	void Start () 
	{
		visible(false, gameObject);
	}
	
	void Update () 
	{
	}
    #endregion

    #region 一般方法
    public void PlayAdd()
    {
        visible(true, gameObject);
        this.AnimObject.Play("add_exp");
    }

    public void PlayLevelUp()
    {
        visible(true, gameObject);
        this.AnimObject.Play("add_expup");
        if (this.Sounds != null) XMain.instance.audioPlayer.PlayWithClip(this.Sounds);
    }
    #endregion

    #region 函式
    /// <summary>
    /// clipTime carries sec to the coroutine, because the coroutine is started by name without an
    /// argument.
    /// </summary>
    void animationOnFinished(float sec)
    {
        clipTime = sec;
        StartCoroutine("onFinishedProcess");
    }

    IEnumerator onFinishedProcess()
    {
        yield return new WaitForSeconds(clipTime);
        visible(false, gameObject);
    }

    void visible(bool b, GameObject go)
    {
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
        {
            w.enabled = b;
        }
    }
	#endregion
}

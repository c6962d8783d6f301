/*
 * Runs the team level-up popup. Play makes the level labels transparent, enables all widgets and
 * sets the before and after level texts. It then plays the default animation and an optional
 * sound. showLevel and close are reached by method name, as in the SendMessage calls of
 * TeamLevelUpReceiver; they fade the labels in and hide the widgets.
 */
using UnityEngine;
using System.Collections;

public class TeamLevelUp : MonoBehaviour {

    public UILabel BeforeLevel;
    public UILabel CurrentLevel;
    public Animation AnimObject;
    public AudioClip Sounds;

    void Start()
    {
        visible(false, gameObject);

        BeforeLevel.alpha = 0f;

        CurrentLevel.alpha = 0f;
    }
    void Update() { }

    public void Play(string beforeLevel, string currentLevel)
    {
        BeforeLevel.alpha = 0f;
        CurrentLevel.alpha = 0f;

        visible(true, gameObject);
        BeforeLevel.text = beforeLevel;
        CurrentLevel.text = currentLevel;
        AnimObject.Play();
        if (this.Sounds != null) XMain.instance.audioPlayer.PlayWithClip(this.Sounds);
    }

    void showLevel()
    {
        // iTween moves a value from 0 to 1 over 0.25 seconds and calls onLevelLabelsUpdate on this
        // object at each step, so both labels fade in together.
        var argsFrom = new Hashtable();
        argsFrom.Add("from", 0f);
        argsFrom.Add("to", 1f);
        argsFrom.Add("time", 0.25f);
        argsFrom.Add("delay", 0f);
        argsFrom.Add("easetype", iTween.EaseType.linear);
        argsFrom.Add("onupdatetarget", gameObject);
        argsFrom.Add("onupdate", "onLevelLabelsUpdate");
        iTween.ValueTo(this.gameObject, argsFrom);
    }

    void onLevelLabelsUpdate(float alpha)
    {
        BeforeLevel.alpha = alpha;

        CurrentLevel.alpha = alpha;
    }

    void close()
    {
        visible(false, gameObject);
    }

    void visible(bool b, GameObject go)
    {
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
        {
            w.enabled = b;
        }
    }
}

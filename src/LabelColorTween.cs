/*
 * Flickers a UILabel between two colors with an iTween value tween. iTween interpolates from
 * OriginalColor to EffectColor and hands each value to onFlickerUpdate, which writes it to
 * LabelObject. StopEffect removes the tween and puts OriginalColor back.
 */
using UnityEngine;
using System.Collections;

public class LabelColorTween : MonoBehaviour {
    public UILabel LabelObject;
    public float EffectTime = 0.5f;
    public iTween.EaseType EasyType = iTween.EaseType.linear;
    public iTween.LoopType LoopType = iTween.LoopType.pingPong;

    public Color OriginalColor = Color.white;
    public Color EffectColor = Color.white;
    public bool AutoPlay = true;

	void Start() {
        // A UILabel on this same GameObject replaces any label set in the Inspector; without one,
        // only an error is logged.
        if (gameObject.GetComponent<UILabel>() != null) {
            LabelObject = gameObject.GetComponent<UILabel>();
        }
        else {
            Debug.LogError("Please add component \"UILabel\" ! ");
        }
        if (AutoPlay) {
            startFlicker();
        }
	}
	
    public void PlayEffect() {
        startFlicker();
    }

    /// <summary>
    /// Stop the effect of flicker.
    /// </summary>
    public void StopEffect() {
        // Only the first iTween component found is destroyed, and then the label is reset rather
        // than left at its last tweened color.
        if (gameObject.GetComponent<iTween>() == true) {
            Destroy(gameObject.GetComponent<iTween>());
        }
        LabelObject.color = OriginalColor;
    }

    /// <summary>
    /// Start to flicker 
    /// </summary>
    private void startFlicker() {
        Hashtable hashTmp = new Hashtable();
        hashTmp.Add("name", "ColorTween");
        hashTmp.Add("from", OriginalColor);
        hashTmp.Add("to", EffectColor);
        hashTmp.Add("onupdatetarget", gameObject);
        // iTween calls the method with this name on the onupdatetarget, so it must match
        // onFlickerUpdate exactly.
        hashTmp.Add("onupdate", "onFlickerUpdate");
        hashTmp.Add("time", EffectTime);
        hashTmp.Add("easetype", EasyType);
        hashTmp.Add("looptype", LoopType);
        iTween.ValueTo(gameObject, hashTmp);
    }

    /// <summary>
    /// The callback method, which will be invoked by the tween itself.
    /// </summary>
    private void onFlickerUpdate(Color newValue) {
        LabelObject.color = newValue;
    }
}

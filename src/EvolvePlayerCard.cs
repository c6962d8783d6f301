/*
 * Hides every widget under this object on Start, then re-enables only those under PlayerCard; Play
 * enables all widgets, plays the levelupp_a clip and, when Sounds is set, plays that clip through
 * the shared audio player.
 */
using UnityEngine;

public class EvolvePlayerCard : MonoBehaviour {

	// use this to set player card
    public PlayerCardLarge PlayerCard;
    public Animation AnimObject;
    public AudioClip Sounds;

    void Start()
    {
        visible(false, gameObject);
        visible(true, this.PlayerCard.gameObject);
    }
	
	void Update () {
        
	}
    public void Play()
    {
        visible(true, this.gameObject);
        this.AnimObject.Play("levelupp_a");
        if (this.Sounds != null) XMain.instance.audioPlayer.PlayWithClip(this.Sounds);
    }

    void visible(bool b, GameObject go)
    {
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
        {
            w.enabled = b;
        }
    }
}

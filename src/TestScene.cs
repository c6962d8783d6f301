/*
 * Drives a test scene: releasing A activates and plays anil, EndF deactivates it again, and
 * TheButtonOnClick shows a fixed hint through HintObject.
 */
using UnityEngine;

public class TestScene : MonoBehaviour {

	// up
	public GameObject Go;
	private GameObject goo;
	public UIProgressBar BarObject;
	public HintMessage HintObject;
	private float barValue;
	private bool buttonOnPressing;
	
    public EvolvePlayerCard Epcard;
    public Animation anil;
    void Start () 
	{
		
	}
	
	void Update () 
	{
	
		if(Input.GetKeyUp(KeyCode.A))
		{
			anil.gameObject.SetActive(true);
			anil.Play();
		}
		if(Input.GetKeyDown(KeyCode.B))
		{
		}
	}
	
	public void EndF()
	{
		anil.gameObject.SetActive(false);
	}
	
	public void TheButtonOnClick(bool pressed)
	{
		HintObject.ShowHint(".........");
	}
}

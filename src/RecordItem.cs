using UnityEngine;

public class RecordItem : MonoBehaviour 
{
	public UILabel ValueLabel;

	public RecordItem()
	{

	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetData(string val)
	{
		// ValueLabel must be assigned in the Inspector before SetData runs.
		ValueLabel.text = val;
	}
}

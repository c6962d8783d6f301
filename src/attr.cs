using UnityEngine;

public class attr : MonoBehaviour {
	/// <summary>
	/// Public fields are serialized, so values set in the inspector override these defaults.
	/// </summary>
	public int aaa = 0;
	public string bbb = string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

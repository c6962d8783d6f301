/*
 * Spawns effect prefabs by name as children of this object and tracks one live copy per name, so
 * Play will not start a name again while its copy still exists. Start fills animationDict from
 * AnimationPrefabs, keyed by each prefab's GameObject name. Play and PlayOneShot look names up
 * there, so a call before Start or with an unknown name throws KeyNotFoundException. Play gives
 * the copy's AutoDestroy a callback that drops the name from playingDict. PlayOneShot skips
 * tracking entirely.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationEffectPlayer : MonoBehaviour {

	public List<GameObject> AnimationPrefabs = new List<GameObject>();

	private Dictionary<string, GameObject> animationDict = new Dictionary<string, GameObject>();
	private Dictionary<string, GameObject> playingDict = new Dictionary<string, GameObject>();

	void Start () {
		prepareParticleData();
	}

	void Update () {
	
	}

	private void prepareParticleData(){
		if (AnimationPrefabs != null && AnimationPrefabs.Count > 0){
			for (int i = 0; i < AnimationPrefabs.Count; i++){
				// Dictionary.Add throws ArgumentException when two prefabs share a name, and a
				// null list entry throws on .name.
				animationDict.Add(AnimationPrefabs[i].name,AnimationPrefabs[i]);
			}
		}

		foreach(KeyValuePair<string, GameObject> item in animationDict){
			Debug.Log ("item = " + item.Key);
		}
	}

	public void Play(string fxName, Transform trans){
		if (!checkStillPlaying(fxName)){
			GameObject g = Instantiate(animationDict[fxName]) as GameObject;
			if (g != null){
				g.transform.parent = transform;
				// A null trans places the effect at this object's position, unlike PlayOneShot.
				g.transform.position = trans != null? trans.position : transform.position;
				g.transform.localScale = Vector3.one;
				if (g.GetComponent<AutoDestroy>()){
					System.Action callback = () => {
						removeSelf(fxName);
					};
					g.GetComponent<AutoDestroy>().Play(callback);
				}
				else{
					Debug.LogError("Please Add \"AutoDestroy\" Component to this animation : " + g.name);
				}
				playingDict.Add(fxName, g);
			}
		}
	}

	public void PlayOneShot(string fxName, Transform trans){
		// Any number of copies may run at once, and trans must not be null.
		GameObject g = Instantiate(animationDict[fxName]) as GameObject;
		if (g != null){
			g.transform.parent = transform;
			g.transform.position = trans.position;
			g.transform.localScale = Vector3.one;
		}
	}

	public bool IsPlaying(string fxName){
		return checkStillPlaying(fxName);
	}

	/// <summary>
	/// Unity's overloaded == makes a destroyed GameObject compare equal to null, so a tracked name
	/// whose object is already gone counts as not playing.
	/// </summary>
	private bool checkStillPlaying(string fxName){
		if (playingDict.ContainsKey(fxName)){
			if (playingDict[fxName] != null){
				return true;
			}
			else{
				return false;
			}
		}
		else{
			return false;
		}
	}

	private void removeSelf(string fxName){
		if (playingDict.ContainsKey(fxName)){
			playingDict.Remove(fxName);
		}
	}
}

/*
 * Records whether mails, items and players have been seen, and keeps those records in a binary
 * file in the app's persistent data folder. The Add methods build keys from "Mail_", "Item_" or
 * "PlayerID_" plus the id and store through AddObjectMisc, which inserts or replaces. The Is
 * methods read with the same prefixes and treat a missing key as new. loadObjectMiscs must be
 * called to bring back saved entries; saving happens on pause and on quit.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatusObjectManager : MonoBehaviour {

	[System.Serializable]
	public class ObjectMisc
	{
		public enum State
		{
			NEW = 0,
			OLD = 1
		}

		public string name = string.Empty;
		public State state;
	}
	
	/// <summary>
	/// Key always equals the stored object's name, so each name holds one entry.
	/// </summary>
	private Dictionary<string, ObjectMisc>	ObjectMiscList = new Dictionary<string, ObjectMisc>();
	
	//the save path of objectMisc
	private string GetFilePath(){
			return Application.persistentDataPath + "/StatusObjects.bin";
	}
	
	//add mail
	public void AddMailMisc(string MailID, ObjectMisc.State state){
		string playerMisc = "Mail_" + MailID;
		if(ObjectMiscList.ContainsKey(playerMisc))
		{
			// An existing entry is never set back to NEW: AddMailMisc("5", OLD) then
			// AddMailMisc("5", NEW) leaves Mail_5 as OLD.
			if (state != ObjectMisc.State.NEW) 
			{
				AddObjectMisc(playerMisc, state);
			}
		}
		else
			AddObjectMisc(playerMisc, state);
	}
	//add item
	public void AddItemMisc(string itemID, ObjectMisc.State state)
	{
		string itemMisc = "Item_" + itemID;
		if(ObjectMiscList.ContainsKey(itemMisc))
			{
			if (state != ObjectMisc.State.NEW) 
				{
					AddObjectMisc(itemMisc, state);
				}
			}
			else
				AddObjectMisc(itemMisc, state);

	}
	//add player
	public void AddPlayerMisc(string playerID, ObjectMisc.State state){
		string playerMisc = "PlayerID_" + playerID;
		if(ObjectMiscList.ContainsKey(playerMisc))
		{
			if (state != ObjectMisc.State.NEW) 
			{
				AddObjectMisc(playerMisc, state);
			}
		}
		else
			AddObjectMisc(playerMisc, state);

	}
	
	//is item is new
	public bool IsItemNew(string itemID){
		string itemMisc = "Item_" + itemID;
		if(!ObjectMiscList.ContainsKey(itemMisc)) return true;
		return ObjectMiscList[itemMisc].state == ObjectMisc.State.NEW?true:false;
	}
	
	//is player is new
	public bool IsPlayerNew(string playerID){
		string playerMisc = "PlayerID_" + playerID;
		if(!ObjectMiscList.ContainsKey(playerMisc)) return true;
		return ObjectMiscList[playerMisc].state == ObjectMisc.State.NEW?true:false;
	}

	//is mail is new
	public bool IsMailNew(string MailID){
		string mailMisc = "Mail_" + MailID;
		if(!ObjectMiscList.ContainsKey(mailMisc)) return true;
		return ObjectMiscList[mailMisc].state == ObjectMisc.State.NEW?true:false;
	}
	
	//is object's state is new , true when something's not find
	public bool IsObjectNew(string ID){
		// Expects the full prefixed key, e.g. "Item_7", not the bare id.
		if(!ObjectMiscList.ContainsKey(ID)) return true;
		return ObjectMiscList[ID].state == ObjectMisc.State.NEW?true:false;
	}
	
	public void AddObjectMisc(string name, ObjectMisc.State state){
		ObjectMisc obj = new ObjectMisc();
		obj.name = name;
		obj.state = state;
		AddObjectMisc(obj);
	}
	
	public void AddObjectMisc(ObjectMisc obj)
	{
		// Stores the given object itself, so later changes to it show in the map.
		if(!ObjectMiscList.ContainsKey(obj.name))
			ObjectMiscList.Add(obj.name, obj);
		else
			ObjectMiscList[obj.name] = obj;
	}
	
	//get object miscs
	public ObjectMisc GetObjectMisc(string name){
		if(ObjectMiscList.ContainsKey(name))
			return ObjectMiscList[name];
		return null;
	}
	
	public void Awake()
	{
	}
	
	public void loadObjectMiscs()
	{
		print(GetFilePath());
		List<ObjectMisc> objList = null;
		// Loaded entries overwrite entries of the same name; if loading fails, current entries
		// stay as they are.
		if(SaveLoad.LoadFile(GetFilePath(),out objList))
		{
			foreach(ObjectMisc obj in objList){
				AddObjectMisc(obj);
			}
		}
	}
	
	public void SaveObjectMiscs()
	{
		List<ObjectMisc> saveObjList = new List<ObjectMisc>();
		foreach(KeyValuePair<string,ObjectMisc> pair in ObjectMiscList)
		{
				saveObjList.Add(pair.Value);
		}
		// Only the values are written; each object's name rebuilds its key on load.
		SaveLoad.SaveFile(GetFilePath(), saveObjList);
	}
	
	private void OnApplicationPause(bool bPause)
	{
		// Saves only when the app goes into pause, not when it resumes.
		if(bPause)SaveObjectMiscs();
	}
	
	private void OnApplicationQuit()
	{
		SaveObjectMiscs();
	}
}

/*
 * Wraps a MiniJSON dictionary. Callers add keys, read them with typed Opt accessors that return
 * null, 0 or false for a missing key, and serialize the current contents with ToString. ApiUtils
 * builds request bodies with it, and JsonArray returns nested objects through it.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class JsonObject
{
	private Dictionary<string, object> jsonDict;

	public JsonObject ()
	{
		jsonDict = new Dictionary<string, object> ();
	}
	
	public JsonObject (string jsonString){
		// Text that is not a JSON object leaves jsonDict null, so later calls throw.
		jsonDict = Json.Deserialize (jsonString) as Dictionary<string, object>;
	}
	
	public JsonObject (Dictionary<string, object> dict){
		jsonDict = dict;
	}

	// Add

	public void Add (string key, object value)
	{
		// Throws on a duplicate or null key, as Dictionary.Add does.
		jsonDict.Add (key, value);
	}

	// Get Value

	public string OptString (string key)
	{
		if (jsonDict.ContainsKey (key)){
			// This is a hard cast, unlike JsonArray.OptString, so a number stored under the key
			// throws.
			return (string)jsonDict [key];
		}
		return null;
	}
	
	public int OptInteger (string key)
	{
		if (jsonDict.ContainsKey (key)){
			return (int)(long)jsonDict [key];
		}
		return 0;
	}
	
	public bool OptBoolean (string key)
	{
		if (jsonDict.ContainsKey (key)){
			return (bool)jsonDict [key];
		}
		return false;
	}
	
	public double OptDouble (string key)
	{
		if (jsonDict.ContainsKey (key)){
			object value = jsonDict [key];
			// Whole numbers are stored as long. For example, 3 returns 3.0, while 3.5 is already a
			// double.
			if (value is long){
				return (long)value;
			}
			return (double)value;
		}
		return 0;
	}
	
	public long OptLong (string key)
	{
		if (jsonDict.ContainsKey (key)){
			return (long)jsonDict [key];
		}
		return 0;
	}
	
	public JsonObject OptJsonObject (string key)
	{
		if (jsonDict.ContainsKey (key)){
			// The returned wrapper shares the nested dictionary, so changes to it show up here.
			return new JsonObject ((Dictionary<string, object>)jsonDict [key]);
		}
		return null;
	}
	
	public JsonArray OptJsonArray (string key)
	{
		if (jsonDict.ContainsKey (key)){
			return new JsonArray ((List<object>)jsonDict [key]);
		}
		return null;
	}

	// To String

	public override string ToString ()
	{
		return Json.Serialize (jsonDict);
	}
}

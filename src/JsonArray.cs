/*
 * Wraps a MiniJSON list and reads elements by index with typed Opt accessors. These return null, 0
 * or false for an index out of range. Values are cast directly, so an element of the wrong type
 * throws instead of falling back. Nested arrays and objects come back as wrappers around the same
 * underlying data.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class JsonArray {
	private List<object> jsonList;

	public JsonArray ()
	{
		jsonList = new List<object> ();
	}
	
	public JsonArray (string jsonString){
		// If the text does not deserialize to a list, jsonList is null and every later call
		// throws.
		jsonList = Json.Deserialize (jsonString) as List<object>;
	}
	
	public JsonArray (List<object> jsonList){
		// Keeps the caller's list without copying, so Add also changes that list.
		this.jsonList = jsonList;
	}

	// Add
	public void Add (object value)
	{
		jsonList.Add (value);
	}

	public int Count {
		get {
			return jsonList.Count;
		}
	}

	//	Get Value

	public string OptString (int index)
	{
		if (index >= 0 && index < jsonList.Count)
			return jsonList [index] as string;		
		return null;
	}
	
	public int OptInteger (int index)
	{
		if (index >= 0 && index < jsonList.Count)
			return (int)(long)jsonList [index];		
		return 0;
	}
	
	public bool OptBoolean (int index)
	{
		if (index >= 0 && index < jsonList.Count)
			return (bool)jsonList [index];		
		return false;
	}
	
	public double OptDouble (int index)
	{
		// A whole number such as 3 is stored as long, so that case is unboxed as long first.
		if (index >= 0 && index < jsonList.Count)
			return jsonList [index] is long ? (long)jsonList [index] : (double)jsonList [index];		
		return 0;
	}
	
	public long OptLong (int index)
	{
		if (index >= 0 && index < jsonList.Count)
			return (long)jsonList [index];		
		return 0;
	}
	
	public JsonObject OptJsonObject (int index)
	{
		if (index >= 0 && index < jsonList.Count)
			return new JsonObject ((Dictionary<string, object>)jsonList [index]);
		return null;
	}

	public JsonArray OptJsonArray (int index)
	{
		if (index >= 0 && index < jsonList.Count)
			return new JsonArray ((List<object>)jsonList [index]);
		return null;
	}

	// To String

	public override string ToString ()
	{
		return Json.Serialize (jsonList);
	}
}

/*
 * Gives lazy access to one shared instance through Inst and passes each transform in a list to
 * EnableChild, in list order.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnableChildUtils {

	private static EnableChildUtils inst;

	public EnableChildUtils ()
	{
	}
	
	public static EnableChildUtils Inst{
		get{
			if(inst == null){
				inst = new EnableChildUtils();
			}
			return inst;
		}
	}
	
	public void EnableChild(bool enabled, Transform target){
	}
	
	public void EnableListChild(bool enabled, List<Transform> targets){
		// A null list throws when it is enumerated.
		foreach(Transform eachTarget in targets){
			this.EnableChild(enabled, eachTarget);
		}
	}
}

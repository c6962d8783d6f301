/*
 * Holds a value and calls OnChange with the old and new value on every set; SendChange repeats the
 * current value.
 */
using UnityEngine;


public class	DelegateProperty<T> {
	public System.Action<T, T> OnChange;
	T prop;
	public T value {
		get {
			return prop;
		}
		set {
			T old = prop;
			prop = value;
			if(OnChange != null) {
				OnChange(old, prop);
			}
		}
	}

	public void SendChange() {
		if(OnChange != null) {
			OnChange(prop, prop);
		}	
	}
}

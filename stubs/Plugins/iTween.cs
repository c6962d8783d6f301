// Replacement for iTween (ValueTo/MoveTo/ScaleTo/RotateTo/AudioTo/Stop/Hash): a small working stand-in written from this project's callers. Each tween is an iTween component run in the engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only the quadratic, cubic, quartic, exponential and back curves exist in this stub. Real
	/// iTween also has sine, circ, bounce, elastic and spring curves. An easetype naming one of
	/// those logs an error in ParseEnum and falls back to easeOutExpo.
	/// </summary>
	public enum EaseType
	{
		linear,
		easeInQuad, easeOutQuad, easeInOutQuad,
		easeInCubic, easeOutCubic, easeInOutCubic,
		easeInQuart, easeOutQuart, easeInOutQuart,
		easeInExpo, easeOutExpo, easeInOutExpo,
		easeInBack, easeOutBack, easeInOutBack,
	}

	public enum LoopType { none, loop, pingPong }

	/// <summary>"value", "move", "scale", "rotate" or "audio".</summary>
	public string type;
	/// <summary>The "name" key.</summary>
	public string tweenName;
	public float time = 1f;
	public float delay;
	public EaseType easeType = EaseType.easeOutExpo;
	public LoopType loopType = LoopType.none;

	Hashtable mArgs;
	bool mRunning, mStopped, mReverse, mIsLocal;
	float mElapsed;
	object mFrom, mTo;
	AudioSource mAudio;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0)
		{
			Debug.LogError("iTween Error: Hash requires an even number of arguments!");
			return null;
		}
		for (int i = 0; i < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void AudioTo(GameObject target, Hashtable args) { Launch(target, args, "audio"); }

	/// <summary>Stops every tween on the object; no completion callback runs.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null)
			return;
		foreach (iTween t in target.GetComponents<iTween>())
			t.Dispose();
	}

	static void Launch(GameObject target, Hashtable args, string type)
	{
		if (target == null || args == null)
			return;
		if (type == "value" && (!args.Contains("from") || !args.Contains("to")))
		{
			Debug.LogError("iTween Error: ValueTo() requires a 'from' and 'to' value.");
			return;
		}
		// A newer tween of the same kind takes over the object from the older ones.
		if (type != "value")
			foreach (iTween old in target.GetComponents<iTween>())
				if (old.type == type)
					old.Dispose();

		iTween tw = target.AddComponent<iTween>();
		tw.mArgs = args;
		tw.type = type;
		tw.tweenName = args["name"] as string;
		if (args.Contains("time")) tw.time = ToFloat(args["time"]);
		if (args.Contains("delay")) tw.delay = ToFloat(args["delay"]);
		if (args.Contains("easetype")) tw.easeType = ParseEnum(args["easetype"], EaseType.easeOutExpo);
		if (args.Contains("looptype")) tw.loopType = ParseEnum(args["looptype"], LoopType.none);
		// Real iTween reads more keys than this stub does. Keys such as onstart, ignoretimescale,
		// movetopath and orienttopath are ignored here. Time always advances by the scaled
		// Time.deltaTime.
		tw.mIsLocal = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
	}

	static float ToFloat(object o) { return Convert.ToSingle(o, System.Globalization.CultureInfo.InvariantCulture); }

	static T ParseEnum<T>(object o, T fallback) where T : struct
	{
		if (o is T)
			return (T)o;
		T v;
		if (o != null && Enum.TryParse(o.ToString(), true, out v))
			return v;
		Debug.LogError("iTween Error: unknown " + typeof(T).Name + " " + o);
		return fallback;
	}

	void Dispose()
	{
		mStopped = true;
		Destroy(this);
	}

	void Update()
	{
		if (mStopped || mArgs == null)
			return;
		float dt = Time.deltaTime;
		if (!mRunning)
		{
			delay -= dt;
			if (delay > 0f)
				return;
			if (!Begin())
			{
				Dispose();
				return;
			}
			mRunning = true;
		}
		mElapsed += dt;
		float percent = time > 0f ? Mathf.Clamp01(mElapsed / time) : 1f;
		Apply(Ease(easeType, mReverse ? 1f - percent : percent));
		if (percent < 1f)
			return;

		if (loopType == LoopType.none)
		{
			mStopped = true;
			Callback("oncomplete");
			Destroy(this);
		}
		else
		{
			mElapsed = 0f;
			if (loopType == LoopType.pingPong)
				mReverse = !mReverse;
		}
	}

	/// <summary>Reads the start and end values once the delay is over.</summary>
	bool Begin()
	{
		Transform tr = transform;
		switch (type)
		{
			case "value":
				mFrom = mArgs["from"];
				mTo = mArgs["to"];
				if (IsNumber(mFrom) && IsNumber(mTo))
				{
					mFrom = ToFloat(mFrom);
					mTo = ToFloat(mTo);
				}
				else if (mFrom == null || mTo == null || mFrom.GetType() != mTo.GetType())
				{
					Debug.LogError("iTween Error: ValueTo() 'from' and 'to' must be of the same type.");
					return false;
				}
				break;
			case "move":
				mFrom = mIsLocal ? tr.localPosition : tr.position;
				mTo = Target((Vector3)mFrom, "position");
				break;
			case "scale":
				mFrom = tr.localScale;
				mTo = Target((Vector3)mFrom, "scale");
				break;
			case "rotate":
				Vector3 start = mIsLocal ? tr.localEulerAngles : tr.eulerAngles;
				Vector3 end = Target(start, "rotation");
				// Each angle takes the short way round.
				mFrom = start;
				mTo = new Vector3(start.x + Mathf.DeltaAngle(start.x, end.x), start.y + Mathf.DeltaAngle(start.y, end.y), start.z + Mathf.DeltaAngle(start.z, end.z));
				break;
			case "audio":
				mAudio = GetComponent<AudioSource>();
				if (mAudio == null)
				{
					Debug.LogError("iTween Error: AudioTo requires an AudioSource.");
					return false;
				}
				mFrom = mAudio.volume;
				// Only the volume is tweened. Real AudioTo also tweens pitch from a "pitch" key,
				// which this stub ignores.
				mTo = mArgs.Contains("volume") ? ToFloat(mArgs["volume"]) : mAudio.volume;
				break;
		}
		if (mArgs.Contains("speed") && !mArgs.Contains("time"))
		{
			float speed = ToFloat(mArgs["speed"]);
			float distance = mFrom is Vector3 ? ((Vector3)mTo - (Vector3)mFrom).magnitude
				: mFrom is float ? Mathf.Abs((float)mTo - (float)mFrom) : 0f;
			time = speed > 0f ? distance / speed : 0f;
		}
		return true;
	}

	/// <summary>The end value: the Vector3 (or Transform) under key, then single-axis keys x, y, z.</summary>
	Vector3 Target(Vector3 current, string key)
	{
		Vector3 v = current;
		object o = mArgs[key];
		if (o is Vector3)
			v = (Vector3)o;
		else if (o is Transform)
		{
			Transform t = (Transform)o;
			v = key == "position" ? (mIsLocal ? t.localPosition : t.position)
				: key == "scale" ? t.localScale
				: (mIsLocal ? t.localEulerAngles : t.eulerAngles);
		}
		if (mArgs.Contains("x")) v.x = ToFloat(mArgs["x"]);
		if (mArgs.Contains("y")) v.y = ToFloat(mArgs["y"]);
		if (mArgs.Contains("z")) v.z = ToFloat(mArgs["z"]);
		return v;
	}

	static bool IsNumber(object o)
	{
		return o is float || o is double || o is int || o is long || o is short || o is decimal;
	}

	void Apply(float e)
	{
		Transform tr = transform;
		switch (type)
		{
			case "value":
				Callback("onupdate", Lerp(mFrom, mTo, e));
				break;
			case "move":
				Vector3 p = (Vector3)Lerp(mFrom, mTo, e);
				if (mIsLocal) tr.localPosition = p; else tr.position = p;
				break;
			case "scale":
				tr.localScale = (Vector3)Lerp(mFrom, mTo, e);
				break;
			case "rotate":
				Vector3 r = (Vector3)Lerp(mFrom, mTo, e);
				if (mIsLocal) tr.localEulerAngles = r; else tr.eulerAngles = r;
				break;
			case "audio":
				mAudio.volume = (float)Lerp(mFrom, mTo, e);
				break;
		}
		if (type != "value")
			Callback("onupdate");
	}

	static object Lerp(object from, object to, float e)
	{
		if (from is float)
			return (float)from + ((float)to - (float)from) * e;
		if (from is Vector3)
		{
			Vector3 a = (Vector3)from, b = (Vector3)to;
			return new Vector3(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.z + (b.z - a.z) * e);
		}
		if (from is Vector2)
		{
			Vector2 a = (Vector2)from, b = (Vector2)to;
			return new Vector2(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e);
		}
		if (from is Color)
		{
			Color a = (Color)from, b = (Color)to;
			return new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e);
		}
		// Only float, Vector2, Vector3 and Color values are blended. Any other type, such as a
		// Rect, holds its from value and jumps to the to value when the tween completes. Real
		// ValueTo also interpolates a Rect.
		return e < 1f ? from : to;
	}

	/// <summary>Sends the named callback to its target (default: this object), with its params or the given value.</summary>
	void Callback(string kind)
	{
		if (mArgs.Contains(kind))
			Send(kind, mArgs[kind + "params"], mArgs.Contains(kind + "params"));
	}

	void Callback(string kind, object value)
	{
		if (mArgs.Contains(kind))
			Send(kind, value, true);
	}

	void Send(string kind, object arg, bool hasArg)
	{
		string method = mArgs[kind] as string;
		if (method == null)
		{
			Debug.LogError("iTween Error: Callback method references must be passed as a String!");
			return;
		}
		GameObject target = mArgs[kind + "target"] as GameObject;
		if (target == null)
			target = gameObject;
		if (hasArg)
			target.SendMessage(method, arg);
		else
			target.SendMessage(method);
	}

	static float Ease(EaseType ease, float t)
	{
		switch (ease)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeInOutQuad: return InOut(EaseType.easeInQuad, t);
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1f - Mathf.Pow(1f - t, 3f);
			case EaseType.easeInOutCubic: return InOut(EaseType.easeInCubic, t);
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeOutQuart: return 1f - Mathf.Pow(1f - t, 4f);
			case EaseType.easeInOutQuart: return InOut(EaseType.easeInQuart, t);
			case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo: return InOut(EaseType.easeInExpo, t);
			case EaseType.easeInBack: return t * t * (2.70158f * t - 1.70158f);
			case EaseType.easeOutBack: { float u = t - 1f; return u * u * (2.70158f * u + 1.70158f) + 1f; }
			case EaseType.easeInOutBack: return InOut(EaseType.easeInBack, t);
			default: return t;
		}
	}

	static float InOut(EaseType easeIn, float t)
	{
		return t < 0.5f ? Ease(easeIn, 2f * t) * 0.5f : 1f - Ease(easeIn, 2f * (1f - t)) * 0.5f;
	}
}

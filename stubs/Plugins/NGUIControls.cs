// Replacement for NGUI 3 (controls: EventDelegate, UIButtonColor, UIButton, UIToggle, UIInput, UIProgressBar, UISlider, UIScrollBar, UIScrollView, UIDragScrollView, UIGrid, UITable, TweenAlpha): a small working stand-in written from this project's callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A handler for a control's event: either a delegate or a method named on a component
/// (as a scene file would wire it).</summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCallback;
	public bool oneShot;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public MonoBehaviour target { get { return mTarget; } }
	public string methodName { get { return mCallback != null ? mCallback.Method.Name : mMethodName; } }

	public bool isValid
	{
		get
		{
			if (mCallback != null)
			{
				UnityEngine.Object o = mCallback.Target as UnityEngine.Object;
				return !(o is UnityEngine.Object) || o != null;
			}
			return mTarget != null && !string.IsNullOrEmpty(mMethodName);
		}
	}

	/// <summary>Calls the handler. A named method with one parameter gets the control that is
	/// raising the event (UIToggle.current, UIButton.current, ...), else null.</summary>
	public bool Execute()
	{
		if (!isValid)
			return false;
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		MethodInfo m = FindMethod(mTarget.GetType(), mMethodName);
		if (m == null)
		{
			Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName);
			return false;
		}
		ParameterInfo[] ps = m.GetParameters();
		if (ps.Length == 0)
			m.Invoke(mTarget, null);
		else
			m.Invoke(mTarget, new object[] { CurrentFor(ps[0].ParameterType) });
		return true;
	}

	static MethodInfo FindMethod(Type type, string name)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = type; t != null; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(flags))
				if (m.Name == name && m.GetParameters().Length <= 1)
					return m;
		}
		return null;
	}

	static object CurrentFor(Type type)
	{
		if (type.IsAssignableFrom(typeof(UIToggle))) return UIToggle.current;
		if (type.IsAssignableFrom(typeof(UIButton))) return UIButton.current;
		if (type.IsAssignableFrom(typeof(UIInput))) return UIInput.current;
		if (type.IsAssignableFrom(typeof(UIProgressBar))) return UIProgressBar.current;
		return null;
	}

	bool Matches(Callback call)
	{
		return mCallback != null && mCallback.Equals(call);
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null)
			{
				list.RemoveAt(i);
				continue;
			}
			del.Execute();
			if (i < list.Count && list[i] == del && del.oneShot)
			{
				list.RemoveAt(i);
				continue;
			}
			i++;
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, callback, false);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null)
			return null;
		foreach (EventDelegate d in list)
			if (d != null && d.Matches(callback))
				return d;
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null)
			return;
		foreach (EventDelegate d in list)
			if (d != null && (d == ev || (ev.mCallback != null && d.Matches(ev.mCallback))))
				return;
		list.Add(ev);
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null)
			return null;
		list.Clear();
		return Add(list, callback);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null)
			return false;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null && list[i].Matches(callback))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
}

/// <summary>A control's look per state; here it keeps the state and swaps the sprite where one is named.</summary>
public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	protected State mState = State.Normal;

	public State state { get { return mState; } set { SetState(value, false); } }

	public virtual void SetState(State state, bool instant)
	{
		mState = state;
	}

	protected UISprite TargetSprite
	{
		get
		{
			GameObject go = tweenTarget != null ? tweenTarget : gameObject;
			return go.GetComponent<UISprite>();
		}
	}
}

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] string mNormalSprite;
	[SerializeField] bool mIsEnabled = true;

	/// <summary>Off when the component is disabled, when set off, or when its collider is off.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled || !mIsEnabled)
				return false;
			// A button with no collider counts as enabled in this stub, while NGUI's UIButton
			// reports it as disabled.
			Collider c = collider;
			return c == null || c.enabled;
		}
		set
		{
			mIsEnabled = value;
			Collider c = collider;
			if (c != null)
				c.enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			if (mState == State.Normal)
				ApplySprite();
		}
	}

	public override void SetState(State state, bool instant)
	{
		base.SetState(state, instant);
		if (state == State.Normal)
			ApplySprite();
	}

	void ApplySprite()
	{
		UISprite sp = TargetSprite;
		if (sp != null && !string.IsNullOrEmpty(mNormalSprite))
			sp.spriteName = mNormalSprite;
	}

	/// <summary>NGUI's tap message.</summary>
	protected virtual void OnClick()
	{
		if (current == null && isEnabled)
		{
			current = this;
			try { EventDelegate.Execute(onClick); }
			finally { current = null; }
		}
	}
}

public class UIToggle : MonoBehaviour
{
	static readonly List<UIToggle> s_all = new List<UIToggle>();
	public static UIToggle current;

	public int group = 0;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] bool mIsActive = false;

	public bool value
	{
		get { return mIsActive; }
		// This setter applies the state at once, even before Start. It can also turn a grouped
		// toggle off when optionCanBeNone is false. NGUI stores a value set before Start in
		// startsActive, and after Start it ignores a request to turn a grouped toggle off unless
		// optionCanBeNone is set.
		set { Set(value, true); }
	}

	/// <summary>Sets the state without running onChange or touching the group.</summary>
	public void SetActive(bool state)
	{
		Register();
		mIsActive = state;
	}

	void Register()
	{
		if (!s_all.Contains(this))
			s_all.Add(this);
	}

	void Awake() { Register(); }
	void OnDestroy() { s_all.Remove(this); }

	void Start()
	{
		if (startsActive && !mIsActive)
			Set(true, true);
	}

	/// <summary>A tap turns a grouped toggle on (off only when the group may have none) and flips an ungrouped one.</summary>
	void OnClick()
	{
		if (!enabled)
			return;
		if (group != 0)
		{
			if (!mIsActive)
				value = true;
			else if (optionCanBeNone)
				value = false;
		}
		else
		{
			value = !mIsActive;
		}
	}

	void Set(bool state, bool notify)
	{
		Register();
		if (state == mIsActive)
			return;
		if (state && group != 0)
		{
			// Turn the others of the group off first, as the tapped one takes over.
			foreach (UIToggle other in s_all.ToArray())
			{
				if (other != this && other != null && other.group == group && other.mIsActive && other.gameObject.activeInHierarchy)
					other.Set(false, notify);
			}
		}
		mIsActive = state;
		if (notify)
		{
			UIToggle prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public static UIInput selection;

	public UILabel label;
	public bool selectAllTextOnFocus = true;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	[SerializeField] string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? "";
			if (value == mValue)
				return;
			mValue = value;
			if (label != null)
				label.text = value;
			UIInput prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	/// <summary>Whether this field has the keyboard focus.</summary>
	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (value) selection = this;
			else if (selection == this) selection = null;
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue)
				return;
			// The foregroundWidget is never resized or redrawn in this stub; only the value
			// changes and onChange runs, while NGUI's bar also updates its foreground to match.
			mValue = v;
			UIProgressBar prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}
}

public class UISlider : UIProgressBar
{
	[Obsolete("Use 'value' instead")]
	public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIScrollBar : UISlider
{
}

/// <summary>Keeps the drag amount, momentum and scroll bars of a scrolled panel; nothing moves on screen.</summary>
public class UIScrollView : MonoBehaviour
{
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public Vector3 currentMomentum = Vector3.zero;
	public Vector2 dragAmount = Vector2.zero;
	UIPanel mPanel;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
				mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		dragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
		if (updateScrollbars)
		{
			if (horizontalScrollBar != null) horizontalScrollBar.value = dragAmount.x;
			if (verticalScrollBar != null) verticalScrollBar.value = dragAmount.y;
		}
	}

	/// <summary>Back to the start: no momentum, drag amount and scroll bars at zero.</summary>
	public void ResetPosition()
	{
		currentMomentum = Vector3.zero;
		SetDragAmount(0f, 0f, true);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start()
	{
		if (scrollView == null)
			scrollView = GetComponentInParent<UIScrollView>();
	}
}

/// <summary>Places its active children in cells, in sibling order or sorted.</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow = false;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public List<Transform> GetChildList()
	{
		return ChildList(transform, hideInactive, sorting);
	}

	/// <summary>The children (active ones only when hideInactive) in the order the sorting gives.</summary>
	internal static List<Transform> ChildList(Transform t, bool hideInactive, Sorting sorting)
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < t.childCount; i++)
		{
			Transform c = t.GetChild(i);
			if (!hideInactive || c.gameObject.activeSelf)
				list.Add(c);
		}
		if (sorting == Sorting.Alphabetic)
			StableSort(list, (a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal)
			StableSort(list, (a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical)
			StableSort(list, (a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return list;
	}

	internal static void StableSort(List<Transform> list, Comparison<Transform> cmp)
	{
		List<Transform> copy = new List<Transform>(list);
		list.Sort((a, b) =>
		{
			int r = cmp(a, b);
			return r != 0 ? r : copy.IndexOf(a).CompareTo(copy.IndexOf(b));
		});
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index >= 0 && index < list.Count ? list[index] : null;
	}

	public void AddChild(Transform t)
	{
		if (t == null)
			return;
		t.parent = transform;
		Reposition();
	}

	/// <summary>Lays out the others as if t were gone; t stays a child.</summary>
	public bool RemoveChild(Transform t)
	{
		List<Transform> list = GetChildList();
		if (!list.Remove(t))
			return false;
		Place(list);
		return true;
	}

	public void Reposition()
	{
		Place(GetChildList());
	}

	void Place(List<Transform> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			int line = maxPerLine > 0 ? i / maxPerLine : 0;
			int inLine = maxPerLine > 0 ? i % maxPerLine : i;
			Transform t = list[i];
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * inLine, -cellHeight * line, z)
				: new Vector3(cellWidth * line, -cellHeight * inLine, z);
		}
	}
}

/// <summary>Places its active children in rows of <see cref="columns"/> cells sized by their widgets.</summary>
public class UITable : MonoBehaviour
{
	public int columns = 0;
	public UIGrid.Sorting sorting = UIGrid.Sorting.None;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;
	public bool repositionNow = false;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public List<Transform> GetChildList()
	{
		return UIGrid.ChildList(transform, hideInactive, sorting);
	}

	public void Reposition()
	{
		List<Transform> list = GetChildList();
		int cols = columns > 0 ? columns : Mathf.Max(1, list.Count);
		int rows = list.Count == 0 ? 0 : (list.Count + cols - 1) / cols;
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[rows];
		for (int i = 0; i < list.Count; i++)
		{
			Vector2 size = SizeOf(list[i]);
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], size.x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], size.y);
		}
		for (int i = 0; i < list.Count; i++)
		{
			int col = i % cols, row = i / cols;
			float x = padding.x, y = padding.y;
			for (int c = 0; c < col; c++) x += colWidth[c] + 2f * padding.x;
			for (int r = 0; r < row; r++) y += rowHeight[r] + 2f * padding.y;
			list[i].localPosition = new Vector3(x, -y, list[i].localPosition.z);
		}
	}

	static Vector2 SizeOf(Transform t)
	{
		// A cell is sized by the localSize of the first widget found on the child or below it,
		// while NGUI's UITable measures the combined bounds of all widgets under the child.
		UIWidget w = t.GetComponent<UIWidget>();
		if (w == null)
			w = t.GetComponentInChildren<UIWidget>();
		return w != null ? w.localSize : Vector2.zero;
	}
}

/// <summary>Fades the alpha of the widget or panel on its object over a duration, in the engine's frames.</summary>
public class TweenAlpha : MonoBehaviour
{
	public static TweenAlpha current;

	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor;

	public float value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.alpha;
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) return p.alpha;
			return mValue;
		}
		set
		{
			mValue = value;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) { w.alpha = value; return; }
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) p.alpha = value;
		}
	}
	float mValue = 1f;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = go.GetComponent<TweenAlpha>();
		if (comp == null)
			comp = go.AddComponent<TweenAlpha>();
		comp.from = comp.value;
		comp.to = alpha;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.enabled = true;
		if (duration <= 0f)
		{
			comp.value = alpha;
			comp.enabled = false;
		}
		return comp;
	}

	public void AddOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Add(onFinished, del);
	}

	void Update()
	{
		mFactor = duration > 0f ? mFactor + Time.deltaTime / duration : 1f;
		float f = Mathf.Clamp01(mFactor);
		// The alpha moves linearly with time, with no delay, animation curve or looping style,
		// while NGUI's tweener passes the factor through its animation curve and method.
		value = from + (to - from) * f;
		if (f >= 1f)
		{
			enabled = false;
			TweenAlpha prev = current;
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = prev; }
		}
	}
}

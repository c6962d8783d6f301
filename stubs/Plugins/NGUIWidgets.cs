// Replacement for NGUI 3 (widgets: UIWidget, UILabel, UISprite, UI2DSprite, UITexture, UIPanel, UIFont, UITextList, UICamera, NGUIText, NGUITools, Localization): a small working stand-in written from this project's callers. Nothing is drawn; widgets keep their state.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of every drawn element: colour (alpha is its a), depth and size.</summary>
public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mDepth = 0;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;

	public Color color { get { return mColor; } set { mColor = value; } }

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public int depth { get { return mDepth; } set { mDepth = value; } }
	public int width { get { return mWidth; } set { mWidth = Mathf.Max(0, value); } }
	public int height { get { return mHeight; } set { mHeight = Mathf.Max(0, value); } }

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	/// <summary>Without art the widget keeps its size.</summary>
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	/// <summary>How the label's size follows its text (set by the scene).</summary>
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] string mText = "";
	public int fontSize = 16;
	public int spacingY = 0;
	public Overflow overflowMethod = Overflow.ShrinkContent;
	public FontStyle fontStyle = FontStyle.Normal;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			if (overflowMethod == Overflow.ResizeFreely)
			{
				Vector2 size = Measure(false);
				SetDimensions(Mathf.CeilToInt(size.x), Mathf.CeilToInt(size.y));
			}
			else if (overflowMethod == Overflow.ResizeHeight)
			{
				height = Mathf.CeilToInt(Measure(true).y);
			}
		}
	}

	/// <summary>Size of the text as laid out: wide (CJK) characters take fontSize, others half of it;
	/// lines break at '\n' and, unless the label grows freely, at the widget's width.</summary>
	public Vector2 printedSize { get { return Measure(overflowMethod != Overflow.ResizeFreely); } }

	Vector2 Measure(bool wrap)
	{
		if (string.IsNullOrEmpty(mText))
			return Vector2.zero;
		float maxWidth = 0f, lineWidth = 0f;
		int lines = 1;
		foreach (char ch in mText)
		{
			if (ch == '\n')
			{
				lines++;
				lineWidth = 0f;
				continue;
			}
			float w = ch >= 0x2E80 ? fontSize : fontSize * 0.5f;
			if (wrap && lineWidth > 0f && lineWidth + w > mWidth)
			{
				lines++;
				lineWidth = 0f;
			}
			lineWidth += w;
			if (lineWidth > maxWidth)
				maxWidth = lineWidth;
		}
		return new Vector2(maxWidth, lines * (fontSize + spacingY) - spacingY);
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;

	/// <summary>Applied at once here (NGUI applies it on its next update).</summary>
	public Sprite nextSprite { get { return sprite2D; } set { sprite2D = value; } }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Material material;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}

/// <summary>Groups widgets; keeps its own alpha and clipping values. Nothing is clipped.</summary>
public class UIPanel : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;
	public int depth;
	public Vector4 baseClipRegion = Vector4.zero;
	public Vector2 clipOffset = Vector2.zero;

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	/// <summary>The clip region moved by the clip offset (NGUI's older single value).</summary>
	public Vector4 clipRange
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
		set { baseClipRegion = new Vector4(value.x - clipOffset.x, value.y - clipOffset.y, value.z, value.w); }
	}

	/// <summary>Nothing is clipped here, so every widget counts as visible.</summary>
	public bool IsVisible(UIWidget w) { return true; }
}

public class UIFont : MonoBehaviour
{
	public UIFont replacement;
}

/// <summary>A scrolling text list; the project only holds a reference to one.</summary>
public class UITextList : MonoBehaviour
{
}

public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;
	public static Vector2 lastTouchPosition = Vector2.zero;
}

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public static class NGUITools
{
	/// <summary>Instantiates the prefab under parent with local position zero, scale one and the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>Both ends included.</summary>
	public static int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}
}

/// <summary>Texts of Localization.txt beside the assemblies (NGUI's CSV: KEY, then a column a language), read once; Get gives the text of the column named by language, or the key when the key, the column or the file is missing.</summary>
public static class Localization
{
	static Dictionary<string, string[]> s_texts;
	static string[] s_languages;

	public static string language { get; set; } = "English";

	public static string Get(string key)
	{
		if (s_texts == null)
			Load(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Localization.txt"));
		string[] row;
		int col = System.Array.IndexOf(s_languages, language);
		if (key != null && col > 0 && s_texts.TryGetValue(key, out row) && col < row.Length)
			return row[col];
		return key;
	}

	// A field in double quotes may hold commas and line breaks; a doubled quote in it is one quote.
	static void Load(string file)
	{
		s_texts = new Dictionary<string, string[]>();
		s_languages = new string[0];
		if (!System.IO.File.Exists(file))
			return;
		string text = System.IO.File.ReadAllText(file) + "\n";
		List<string> row = new List<string>();
		System.Text.StringBuilder field = new System.Text.StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted && c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append(c); i++; }
			else if (c == '"') quoted = !quoted;
			else if (quoted || (c != ',' && c != '\n' && c != '\r')) field.Append(c);
			else if (c != '\r')
			{
				row.Add(field.ToString());
				field.Clear();
				if (c == ',')
					continue;
				if (s_languages.Length == 0)
					s_languages = row.ToArray();
				else if (row[0].Length > 0)
					s_texts[row[0]] = row.ToArray();
				row = new List<string>();
			}
		}
	}
}

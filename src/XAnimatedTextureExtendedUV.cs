/*
 * Plays a frame-by-frame sprite animation from a grid texture, on a UITexture on the same object
 * or, when there is none, on the renderer's material. PlayMood picks a Mood by name, assigns its
 * texture, parses its comma-separated frame list and hides the image; FadeInTexture shows it again
 * 0.075 seconds later. Each Update then maps the current time to a frame and sets the UV offset
 * and scale for that grid cell. Start plays m_defaultMood, so moods must be set up before the
 * first frame.
 */
using UnityEngine;
using System.Collections;

public class XAnimatedTextureExtendedUV : MonoBehaviour
{
	[System.Serializable]
	public class Mood
	{
		public string m_name = string.Empty;
		public int m_fps = 3;
		public string m_spArray = string.Empty;
		public bool m_loop = false;
		public Texture2D m_texture = null;
		public int m_colCount = 4;
		public int m_rowCount = 4;
		
		/// <summary>
		/// Copies every field into an existing Mood, so the caller must allocate m first; the
		/// texture is shared by reference, not duplicated.
		/// </summary>
		public void Clone(ref Mood m)
		{
			m.m_name = m_name;
			m.m_fps = m_fps;
			m.m_spArray = m_spArray;
			m.m_loop = m_loop;
			m.m_texture = m_texture;
			m.m_colCount = m_colCount;
			m.m_rowCount = m_rowCount;
		}
	};
	
	public Texture2D m_hair = null;
	public Texture2D m_head = null;
	public Mood[] m_moodList = null;
	public string m_defaultMood = string.Empty;
	private Mood _m_curMood = null;
	private UITexture _m_uiTexture = null;
	private string[] _m_spIndices = null;
	
	public Mood currentMood
	{
		get{ return _m_curMood; }
	}
	
	public void PlayMood(string name, Texture2D moodTexture)
	{
		_m_uiTexture = GetComponent<UITexture>();
		
		// Only the first mood with a matching name is used; if none matches, nothing changes and
		// the previous mood keeps animating.
		foreach(Mood m in m_moodList)
		{			
			if(m.m_name == name)
			{	
				if(_m_uiTexture == null)
				{
					// Alpha 0 hides the material until FadeInTexture restores it; a mood's own
					// texture takes priority over the moodTexture argument.
					renderer.material.SetColor ("_Color", new Color(0.5f,0.5f,0.5f,0.0f));
					
					if(m.m_texture != null)
						renderer.material.SetTexture ("_MainTex", m.m_texture);
					else if(moodTexture != null)
						renderer.material.SetTexture ("_MainTex", moodTexture);
				}
				else
				{
					_m_uiTexture.alpha = 0.0f;
					
					if(m.m_texture != null)
					{
						_m_uiTexture.mainTexture = m.m_texture;
					}
					else if(moodTexture != null)
					{
						_m_uiTexture.mainTexture = moodTexture;	
					}
				}
				
				// Each entry must parse as an integer cell index, or Convert.ToInt32 in
				// SetSpriteAnimation throws on every frame that lands on it.
				_m_spIndices = m.m_spArray.Split(new char[]{','});
				_m_curMood = m;
				
				StartCoroutine(FadeInTexture());
				break;
			}
		}	
	}
	
	/// <summary>
	/// Deep-copies the mood list into target but leaves m_hair, m_head and the current mood
	/// untouched.
	/// </summary>
	public void Clone(ref XAnimatedTextureExtendedUV target)
	{
		target.m_defaultMood = m_defaultMood;
		target.m_moodList = new Mood[m_moodList.Length];
		
		for(int i = 0; i < m_moodList.Length; ++i)
		{
			target.m_moodList[i] = new Mood();
			m_moodList[i].Clone(ref target.m_moodList[i]);
		}
	}
	
	void Awake()
	{
		_m_uiTexture = GetComponent<UITexture>();
	}
	
	void Start () 
	{
		PlayMood(m_defaultMood, null);
	}
	
	void Update () 
	{
		if(_m_curMood != null)
		{
			SetSpriteAnimation(_m_curMood.m_colCount, _m_curMood.m_rowCount, _m_spIndices, _m_curMood.m_fps);	
		}
	}
	
	private IEnumerator FadeInTexture()
	{
		yield return new WaitForSeconds(0.075f);
		if(_m_uiTexture != null)
		{
			_m_uiTexture.alpha = 1.0f;
		}
		else
		{
			renderer.material.SetColor ("_Color", new Color(0.5f,0.5f,0.5f,1f));
		}
	}
	
	private void SetSpriteAnimation(int colCount, int rowCount
		, string[] spArray, int fps)
	{
		// Frame counter from absolute time, wrapped to the list: at fps 3 and Time.time 2.5, idx
		// is 7, which with three entries becomes entry 1.
		int idx = (int)(Time.time*fps);		
		idx %= spArray.Length;
		
		int  spIndex = System.Convert.ToInt32(spArray[idx]);
		
		Vector2 spVector = new Vector2(1.0f/colCount, 1.0f/rowCount);
		
		// Cells are numbered row by row from the top-left: in a 4x4 grid, index 6 gives column 2
		// (u offset 0.5) and row 1, so offsetY is 1 - 0.25 - 0.25 = 0.5, because UV y runs upward
		// from the bottom.
		int uIndex = spIndex%colCount;
		float unit = uIndex * spVector.x;
		
		int vIndex = spIndex/colCount;
		float offsetY = 1.0f - spVector.y - vIndex*spVector.y;		
		
		Vector2 vOffset = new Vector2(unit, offsetY);
		
		if(_m_uiTexture == null)
		{
			renderer.material.SetTextureOffset("_MainTex",vOffset);
			renderer.material.SetTextureScale("_MainTex", spVector);
		}
		else
		{
			_m_uiTexture.uvRect = new Rect(vOffset.x, vOffset.y, spVector.x, spVector.y);	
		}
	}
}

/*
 * Maps a five-step border level to sprite names and applies them to NGUI sprites on a card. Awake
 * fills four lookup tables keyed by BorderLevel. The small-card setters write the border and frame
 * sprites, and the large-card setter writes the border and background sprites. Every setter
 * indexes the tables directly, so it must run after Awake and with a level from 1 to 5.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardBorder : MonoBehaviour {

	public UISprite SmallBorderL;
	public UISprite SmallBorderR;
	public UISprite SmallFrameL;
	public UISprite SmallFrameR;
	public UISprite LargeBorder;
	public UISprite LargeBackground;


	private Dictionary<BorderLevel, string> largeBorderNameDict;
	private Dictionary<BorderLevel, string> borderNameDict;
	private Dictionary<BorderLevel, string> frameNameDict;
	private Dictionary<BorderLevel, string> backgroundNameDict;

	/// <summary>
	/// The enum starts at One = 1, so an int level from 1 to 5 casts straight to a member. Casting
	/// 0 or 6 yields an unnamed value that no table holds, and the lookup throws
	/// KeyNotFoundException.
	/// </summary>
	public enum BorderLevel{
		One = 1,
		Two,
		Three,
		Four,
		Five
	};

	
	// Use this for initialization
	void Awake () {

		borderNameDict = new Dictionary<BorderLevel, string>();
		borderNameDict.Add(BorderLevel.One,   "playcard_s_06");
		borderNameDict.Add(BorderLevel.Two,   "playcard_s_08");
		borderNameDict.Add(BorderLevel.Three, "playcard_s_10");
		borderNameDict.Add(BorderLevel.Four,  "playcard_s_12");
		borderNameDict.Add(BorderLevel.Five,  "playcard_s_14");

		largeBorderNameDict = new Dictionary<BorderLevel, string>();
		largeBorderNameDict.Add(BorderLevel.One,   "playcard_l_09");
		largeBorderNameDict.Add(BorderLevel.Two,   "playcard_l_10");
		largeBorderNameDict.Add(BorderLevel.Three, "playcard_l_11");
		largeBorderNameDict.Add(BorderLevel.Four,  "playcard_l_12");
		largeBorderNameDict.Add(BorderLevel.Five,  "playcard_l_13");

		frameNameDict = new Dictionary<BorderLevel, string>();
		frameNameDict.Add(BorderLevel.One,   "playcard_s_05");
		frameNameDict.Add(BorderLevel.Two,   "playcard_s_07");
		frameNameDict.Add(BorderLevel.Three, "playcard_s_09");
		frameNameDict.Add(BorderLevel.Four,  "playcard_s_11");
		frameNameDict.Add(BorderLevel.Five,  "playcard_s_13");


		backgroundNameDict = new Dictionary<BorderLevel, string>();
		backgroundNameDict.Add(BorderLevel.One,   "playcard_l_background_01");
		backgroundNameDict.Add(BorderLevel.Two,   "playcard_l_background_02");
		backgroundNameDict.Add(BorderLevel.Three, "playcard_l_background_03");
		backgroundNameDict.Add(BorderLevel.Four,  "playcard_l_background_04");
		backgroundNameDict.Add(BorderLevel.Five,  "playcard_l_background_05");
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Both small borders always get the same sprite. A frame is only updated while its GameObject
	/// is active in the hierarchy, so a hidden frame keeps its old sprite if it is enabled later
	/// without another call.
	/// </summary>
	public void SetCardBorder(BorderLevel level)
	{
		SmallBorderL.spriteName = borderNameDict[level];
		SmallBorderR.spriteName = borderNameDict[level];

		if (SmallFrameL.gameObject.activeInHierarchy)
		{
			SmallFrameL.spriteName = frameNameDict[level];
		}

		if (SmallFrameR.gameObject.activeInHierarchy)
		{
			SmallFrameR.spriteName = frameNameDict[level];
		}
	}

	/// <summary>
	/// Same as the enum overload after the cast; for example, level 3 becomes BorderLevel.Three.
	/// </summary>
	public void SetCardBorder(int level)
	{
		BorderLevel temp = (BorderLevel)level;
		SmallBorderL.spriteName = borderNameDict[temp];
		SmallBorderR.spriteName = borderNameDict[temp];

		if (SmallFrameL.gameObject.activeInHierarchy)
		{
			SmallFrameL.spriteName = frameNameDict[temp];
		}

		if (SmallFrameR.gameObject.activeInHierarchy)
		{
			SmallFrameR.spriteName = frameNameDict[temp];
		}
	}

	/// <summary>
	/// Updates only the large border and background; the small sprites keep whatever they had.
	/// </summary>
	public void SetCardBorderLarge(int level)
	{
		BorderLevel temp = (BorderLevel)level;
		LargeBorder.spriteName = largeBorderNameDict[temp];
		LargeBackground.spriteName = backgroundNameDict[temp];
	}

}

using ServerUtils.VO;

/// <summary>
/// A player card as the client shows it: the server's PlayerVO plus the names of its art, its
/// star text and its strength (the sum of the four attribute values).
/// </summary>
public class PlayerVOExt : PlayerVO
{
	/// <summary>
	/// The attribute changes of a buff (training) roll and the code that confirms it.
	/// </summary>
	public class buffInfo
	{
		public int skill;
		public int power;
		public int agile;
		public int spirit;
		public string code;
	}

	public PlayerVOExt() : base()
	{
	}

	public PlayerVOExt(PlayerVO vo) : base(vo)
	{
	}

	public PlayerVOExt(string jsonText) : base(jsonText)
	{
	}

	/// <summary>
	/// Takes over every value of vo, as Copy does.
	/// </summary>
	public void SetValue(PlayerVO vo)
	{
		Copy(vo);
	}

	/// <summary>
	/// Sprite name in the character icon pack (OfflineData/CharIcon), e.g. "f601_icon".
	/// </summary>
	public string GetPlayerIcon()
	{
		return (Icon + "_icon").ToLower();
	}

	/// <summary>
	/// Name of the card photo under OfflineData, e.g. "f601".
	/// </summary>
	public string GetPlayerPhoto()
	{
		return Icon;
	}

	/// <summary>
	/// Star count as the item texts write it, e.g. "3星".
	/// </summary>
	public string GetStar
	{
		get { return Star.ToString() + "星"; }
	}

	public long StrengthValue
	{
		get { return PowerValue + AgileValue + SpiritValue + SkillValue; }
	}

	/// <summary>
	/// Strength after one more level, from the NextLevel* values.
	/// </summary>
	public long NextLevelStrengthValue
	{
		get { return NextLevelPower + NextLevelAgile + NextLevelSpirit + NextLevelSkill; }
	}

	/// <summary>
	/// Strength after the next evolution, from the NextTalent* values.
	/// </summary>
	public long NextTalentStrengthValue
	{
		get { return NextTalentPower + NextTalentAgile + NextTalentSpirit + NextTalentSkill; }
	}
}

using ServerUtils.VO;

/// <summary>
/// A quest as the quest list keeps it.
/// </summary>
public class QuestVOExt : QuestVO
{
	public QuestVOExt() : base()
	{
	}

	/// <summary>
	/// Takes over every value of vo, as Copy does.
	/// </summary>
	public void SetValue(QuestVO vo)
	{
		Copy(vo);
	}
}

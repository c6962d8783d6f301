/*
 * Lets the player step through candidate starter players of one kind, fielder or pitcher, shown on
 * a CreateTeamPlayerCard. rollingCnt picks the entry by modulo from the user manager's new-player
 * list or, when that list is null, from the matching TestData list. NextPlayer and PreviousPlayer
 * move the count and redisplay through SetData.
 */
using UnityEngine;
using ServerUtils.VO;

public class NewAccountSelectPlayer : MonoBehaviour
{
	[SerializeField]
	private SelectType m_type;
	
	private int rollingCnt;
	
	[SerializeField]
	private CreateTeamPlayerCard m_card;
	
	public enum SelectType
	{
		FielderSelector,
		PitcherSelector
	}
	
	/// <summary>
	/// Reads through the card, so it is only valid after SetData has filled it.
	/// </summary>
	public string playerCode{
		get
		{
			return m_card.GetPlayerVO.PlayerCode;
		}
	}

    void Start()
    {
		rollingCnt = 0;
    }
	
	public void SetData()
	{
		if(m_type == SelectType.FielderSelector)
		{
			if(XMain.instance.usrMgr.NewFielderList == null)
			{
				// Modulo keeps the index in range while rollingCnt keeps growing from NextPlayer,
				// e.g. 5 entries and rollingCnt 7 give index 2; the list must be non-empty.
				int fielderIndex = rollingCnt % TestData.NewAccountFielderList().Count;
				m_card.SetPlayerData(new PlayerVOExt(TestData.NewAccountFielderList()[fielderIndex]));
			}
			else
			{
				int fielderIndex = rollingCnt % XMain.instance.usrMgr.NewFielderList.Count;
				m_card.SetPlayerData(new PlayerVOExt(XMain.instance.usrMgr.NewFielderList[fielderIndex]));
			}

		}
		else if(m_type == SelectType.PitcherSelector)
		{
			if(XMain.instance.usrMgr.NewPitcherList == null)
			{
				int pitcherIndex = rollingCnt % TestData.NewAccountPitcherList().Count;
				m_card.SetPlayerData(new PlayerVOExt(TestData.NewAccountPitcherList()[pitcherIndex]));
			}
			else
			{
				int pitcherIndex = rollingCnt % XMain.instance.usrMgr.NewPitcherList.Count;
				m_card.SetPlayerData(new PlayerVOExt(XMain.instance.usrMgr.NewPitcherList[pitcherIndex]));
			}
		}
		print(m_card.GetPlayerVO.PlayerCode);
	}
	
	public void NextPlayer()
	{
		rollingCnt ++;
		SetData();
	}
	
	public void PreviousPlayer()
	{
		rollingCnt --;
		// Stepping back from 0 wraps to the last entry of whichever list SetData will read, e.g. 5
		// entries turn -1 into 4.
		if(rollingCnt < 0)
		{
			if(m_type == SelectType.FielderSelector)
			{
				if(XMain.instance.usrMgr.NewFielderList == null)
				{
					rollingCnt = TestData.NewAccountFielderList().Count - 1;
				}
				else
				{
					rollingCnt = XMain.instance.usrMgr.NewFielderList.Count - 1;
				}
			}
			else if(m_type == SelectType.PitcherSelector)
			{
				if(XMain.instance.usrMgr.NewPitcherList == null)
				{
					rollingCnt = TestData.NewAccountPitcherList().Count - 1;
				}
				else
				{
					rollingCnt = XMain.instance.usrMgr.NewPitcherList.Count - 1;
				}
			}
		}
		SetData();
	}
}

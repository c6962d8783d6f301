/*
 * Fills the ranking tab from the rank data cached by the user manager: each team in the list gets
 * a row, instantiated from pvpRankRollPrefab under m_Grid.
 */
using UnityEngine;
using System.Collections.Generic;

using ServerUtils.VO;


public class XRankTagPage : XPage
{
    [SerializeField]
    private UIGrid m_Grid;

    [SerializeField]
    private GameObject pvpRankRollPrefab;

	private void Start()
	{
		XMain.instance.m_waitForServerWindow.Close();
		
        PVPRankListReply(XMain.instance.usrMgr.GetPVPRank());
	}
	
	/// <summary>
	/// PVPs the rank list reply.
	/// </summary>
	/// <param name="vo">Vo.</param>
    private void PVPRankListReply(PvpRankingRespVO vo)
    {
        SetPVPRecordData(vo.RankList);
        XMain.instance.m_waitForServerWindow.Close();
    }
    
    /// <summary>
    /// 設定排名資料線
    /// </summary>
    public void SetPVPRecordData(List<TeamVO> voList)
    {
        // Rows are appended without clearing old ones, so a second call adds a second set; a null
        // list throws on foreach.
        foreach (TeamVO logVO in voList)
        {
            GameObject newObj = NGUITools.AddChild(m_Grid.gameObject, pvpRankRollPrefab);
            newObj.GetComponent<PvpRankRoll>().SetData(logVO);
            newObj.name = "PvpRankRoll";
            
            m_Grid.AddChild(newObj.transform);
        }
    }
}

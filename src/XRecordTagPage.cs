/*
 * Fills the battle record tab with one row per entry of the cached PVP log, instantiated from
 * pvpRecordRollPrefab under m_Grid.
 */
using System.Collections.Generic;
using ServerUtils.VO;
using UnityEngine;
using Galtevio.Utils;


public class XRecordTagPage : XPage
{
    [SerializeField]
    private UIGrid m_Grid;

    [SerializeField]
    private GameObject pvpRecordRollPrefab;

    private void Start()
    {
        XMain.instance.m_waitForServerWindow.Close();
        SetPVPRecordData(XMain.instance.usrMgr.GetPVPLog());
    }

    /// <summary>
    /// 設定對戰記錄線
    /// </summary>
    public void SetPVPRecordData(List<PvpLogVO> voList)
    {
		// A null log leaves the grid as it was; otherwise new rows are appended to any rows
		// already there.
		if (voList == null)
			return;
			
        foreach (PvpLogVO logVO in voList)
        {
            GameObject newObj = NGUITools.AddChild(m_Grid.gameObject, pvpRecordRollPrefab);
            newObj.GetComponent<PvpRecordRoll>().SetData(logVO);
            newObj.name = "PvpRecordRoll";

            m_Grid.AddChild(newObj.transform);
        }
    }
}

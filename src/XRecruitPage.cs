/*
 * Shows a recruit page. StartRecruit swaps to a searching view with a randomly chosen photo; two
 * seconds later a fixed result window appears and the normal view returns.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class XRecruitPage : XPage {

    public UILabel RecruitTimesLabe;
    public UIToggle AutoRecruitToggle;
    public UIButton RecruitButton;

    public GameObject NormalState;
    public GameObject SearchingState;
    public UI2DSprite SearchingPhoto;
    public MiniTeamInfoBar InfoBar;

    // Use this for initialization
    void Start () {
        NormalState.SetActive(true);
        SearchingState.SetActive(false);
        RecruitTimesLabe.text = "0";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Loads the photo from Resources under OfflineData. If no sprite has that name, Resources.Load
    /// returns null and the as-cast leaves null. Invoke calls switchState by its exact name once,
    /// after 2 seconds.
    /// </summary>
    public void StartRecruit()
    {
        NormalState.SetActive(false);
        SearchingState.SetActive(true);
        SearchingPhoto.nextSprite = Resources.Load(@"OfflineData/" + getAPlayerName(), typeof(Sprite)) as Sprite;

        Invoke("switchState", 2f);
    }
    /// <summary>
    /// Shows the result in an OK-then-close check window, then restores the normal view.
    /// </summary>
    void switchState()
    {
        XMain.instance.m_checkWindow.Show("尋才結果", "呂布碎片 * 1", "ok", null, null, XCheckWindow.Mode.OKThenClose);
        NormalState.SetActive(true);
        SearchingState.SetActive(false);
    }
    /// <summary>
    /// Picks one of the 49 listed names with equal chance. The int overload of Random.Range
    /// excludes its upper bound, so every index from 0 to 48 can occur.
    /// </summary>
    string getAPlayerName()
    {
        List<string> tmp = new List<string>();
        
        tmp.Add("f399");
        tmp.Add("p5014");
        tmp.Add("f299");
        tmp.Add("p501");
        tmp.Add("p302");
        tmp.Add("p701");
        tmp.Add("p1014");
        tmp.Add("f001");
        tmp.Add("f002");
        tmp.Add("f799");
        tmp.Add("p5015");
        tmp.Add("p101");
        tmp.Add("f203");
        tmp.Add("f099");
        tmp.Add("p3025");
        tmp.Add("f604");
        tmp.Add("P599");
        tmp.Add("f699");
        tmp.Add("f499");
        tmp.Add("f406");
        tmp.Add("f199");
        tmp.Add("p1015");
        tmp.Add("f404");
        tmp.Add("f202");
        tmp.Add("p3024");
        tmp.Add("f0025");
        tmp.Add("f2025");
        tmp.Add("p799");
        tmp.Add("f4045");
        tmp.Add("f4064");
        tmp.Add("f602");
        tmp.Add("p399");
        tmp.Add("f2035");
        tmp.Add("f0015");
        tmp.Add("f6025");
        tmp.Add("f4065");
        tmp.Add("f601");
        tmp.Add("f6024");
        tmp.Add("f6014");
        tmp.Add("f6035");
        tmp.Add("f6034");
        tmp.Add("f4044");
        tmp.Add("f0024");
        tmp.Add("p199");
        tmp.Add("f2034");
        tmp.Add("f0014");
        tmp.Add("f2024");
        tmp.Add("f6015");
        tmp.Add("f603");


        return (tmp[UnityEngine.Random.Range(0, tmp.Count)]);
    }
}

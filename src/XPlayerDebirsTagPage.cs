/*
 * Lists the player's debris items as rows in a scrolling table, lets star toggles narrow the list,
 * and sends a combine request when a row with enough pieces is confirmed. Start builds the rows
 * once; refreshList refetches the data and reuses, adds or destroys rows to match the chosen
 * filter. prepareDataDictionary runs before either, since both read itemDataList or starDict. Each
 * row's click handler is picked per item: a confirm popup when Count reaches CombineCount,
 * otherwise a notice. After a combine reply the wait window closes and CombineCallback is raised.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家證件頁籤.
/// </summary>
public class XPlayerDebirsTagPage : XPage
{
    /// <summary>
    /// Keys of starDict; All holds every debris, the other two only four- or five-star items.
    /// </summary>
    public enum StarFilter
    {
        All = 0,
        OnlyFour,
        OnlyFive,
    }
    public enum GroupFilter
    {
        All = 0,
        Wei,
        Shu,
        Wu,
        Jiun,
    }
    public UITable PageGrid;
    public UIScrollView ScrollView;
    public UIScrollBar ScrollBar;

    public UIToggle FourStarToggle;
    public UIToggle FiveStarToggle;

	public UITable OwnList;
	public UITable WithoutList;

	StarFilter starFilter;
	GroupFilter groupFilter;

    List<PlayerDebrisVOExt> itemDataList = new List<PlayerDebrisVOExt>();
    List<PlayerDebirsItem> itemList = new List<PlayerDebirsItem>();
    Dictionary<StarFilter,List<PlayerDebrisVOExt>> starDict = new Dictionary<StarFilter, List<PlayerDebrisVOExt>>();


	/// <summary>
	/// Callback after combine player debris.
	/// </summary>
	public System.Action CombineCallback;

    void Start()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "PlayerDebirsPage");
        this.createData();
    }


    // Update is called once per frame
    void Update()
    {

    }

    void createData()
    {
        this.prepareDataDictionary();
        for (int i = 0; i < itemDataList.Count; i++)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/PlayerDebirsItem")) as GameObject;
            go.transform.parent = this.PageGrid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            // A row gets the combine handler only when owned pieces reach CombineCount, e.g. 10 of
            // 10; 9 of 10 gets the not-enough notice instead.
            if (itemDataList[i].Count >= itemDataList[i].CombineCount)
            {
                go.GetComponent<PlayerDebirsItem>().SetDebirsData(itemDataList[i], this.itemOnClickDelegate);
            }
            else
            {
                go.GetComponent<PlayerDebirsItem>().SetDebirsData(itemDataList[i], this.itemOnClickNotEnoughDelegate);
            }
            // Linking the row's drag handler to ScrollView lets a drag that starts on a row scroll
            // the list.
            go.GetComponent<PlayerDebirsItem>().DragScrollView.scrollView = this.ScrollView;
            this.itemList.Add(go.GetComponent<PlayerDebirsItem>());
        }
        PageGrid.Reposition();
    }

	void prepareDataDictionary()
	{
		this.itemDataList = XMain.instance.usrMgr.GetPlayerDebrises();

		List<PlayerDebrisVOExt> fourStarList = new List<PlayerDebrisVOExt>();
		List<PlayerDebrisVOExt> fiveStarList = new List<PlayerDebrisVOExt>();
		// Splitting happens before the sort, so the sub-lists keep the fetched order; debris of
		// any other star appears only under All.
		for (int i = 0; i < itemDataList.Count; i++)
		{
			if(itemDataList[i].Star == PlayerStar.StarFour)
			{
				fourStarList.Add(itemDataList[i]);
			}
			else if(itemDataList[i].Star == PlayerStar.StarFive)
			{
				fiveStarList.Add(itemDataList[i]);
			}
		}
		
        // Negating y's comparison with x orders by Star from lowest to highest; List.Sort is not
        // stable, so items with equal stars may change order.
        this.itemDataList.Sort(delegate(PlayerDebrisVOExt x, PlayerDebrisVOExt y){ return -y.Star.CompareTo(x.Star); });

		// A new dictionary on each call, so repeated refreshes don't fail on Add with keys already
		// present.
		starDict = new Dictionary<StarFilter, List<PlayerDebrisVOExt>>();
		this.starDict.Add(StarFilter.All,itemDataList);
		this.starDict.Add(StarFilter.OnlyFour,fourStarList);
		this.starDict.Add(StarFilter.OnlyFive,fiveStarList);

	}

    /// <summary>
    /// Both branches refresh; refreshList reads the toggles itself, so their state alone decides
    /// the filter.
    /// </summary>
    public void OnFourFilterActive(UIToggle toggle)
    {
        if (toggle.value)
        {
            Debug.Log("FourFilter Active");
			this.refreshList();
        }
        else
        {
            Debug.Log("FourFilter Non-Active");
			this.refreshList();
        }
    }

    public void OnFiveFilterActive(UIToggle toggle)
    {
        if (toggle.value)
        {
            Debug.Log("FiveFilter Active");
			this.refreshList();
        }
        else
        {
            Debug.Log("FiveFilter Non-Active");
			this.refreshList();
        }
    }

	void refreshList()
	{
		this.prepareDataDictionary();
        StarFilter star = StarFilter.All;
        // The four-star toggle wins when both toggles are on.
        if (this.FourStarToggle.value)
        {
            star = StarFilter.OnlyFour;
        }
        else if (this.FiveStarToggle.value)
        {
            star = StarFilter.OnlyFive;
        }
        else
        {
            star = StarFilter.All;
        }
        // Resets the scroll bar so the refreshed list is shown from its start.
        this.ScrollBar.value = 0;
		List<PlayerDebrisVOExt> tmpList = starDict[star];
		
		// 列表中的數量大於配置的List數量的時候，先將前面符合的排進去，後面多出來的就刪掉，這邊判斷started件做調整(四星/五星)時會將要刪去的list中的項目減少.
		if (this.itemList.Count > tmpList.Count)
		{

			for (int i = 0; i < tmpList.Count; i++)
			{
				// Reused items get the combine delegate only when Count reaches CombineCount, as new
				// items do.
				this.itemList[i].SetDebirsData(tmpList[i], tmpList[i].Count >= tmpList[i].CombineCount ? this.itemOnClickDelegate : this.itemOnClickNotEnoughDelegate);
			}
			
			// Removal runs from the end so RemoveAt never shifts an index still to be visited;
			// e.g. 10 rows for 4 items rebinds rows 0 to 3 and destroys 9 down to 4.
			for (int j = this.itemList.Count - 1; j > tmpList.Count - 1 ; j--)
			{
				Destroy(this.itemList[j].gameObject);
				this.itemList.RemoveAt(j);
			}
			
		}
		else
		{
			for (int i = 0; i < tmpList.Count; i++)
			{
				// Rows past the existing count are created as in createData; earlier rows are
				// rebound in place.
				if (i >= this.itemList.Count)
				{
					GameObject go = Instantiate(Resources.Load("Prefabs/PlayerDebirsItem")) as GameObject;
					go.transform.parent = this.PageGrid.transform;
					go.transform.localScale = Vector3.one;
					go.transform.localPosition = Vector3.zero;
					if (tmpList[i].Count >= tmpList[i].CombineCount)
					{
						go.GetComponent<PlayerDebirsItem>().SetDebirsData(tmpList[i], this.itemOnClickDelegate);
					}
					else
					{
						go.GetComponent<PlayerDebirsItem>().SetDebirsData(tmpList[i], this.itemOnClickNotEnoughDelegate);
					}
					go.GetComponent<PlayerDebirsItem>().DragScrollView.scrollView = this.ScrollView;
					this.itemList.Add(go.GetComponent<PlayerDebirsItem>());
				}
				else
				{
					this.itemList[i].SetDebirsData(tmpList[i], tmpList[i].Count >= tmpList[i].CombineCount ? this.itemOnClickDelegate : this.itemOnClickNotEnoughDelegate);
				}
			}
			PageGrid.Reposition();
		}
	}
	
    void itemOnClickDelegate(PlayerDebrisVOExt vo)
    {
        // 合成證件
		object obj = vo;
        // The debris goes in as the popup's argument and comes back to AskWindowDelegate, which
        // casts it back.
        XMain.instance.m_popUpWindow.Show(Localization.Get("backpack_tag_popup_title"),
		                                  string.Format(Localization.Get("backpack_tag_chip_popup_desc"),vo.CombineSilver.ToString()),
		                                  false,this.AskWindowDelegate,obj);
    }

    void itemOnClickNotEnoughDelegate(PlayerDebrisVOExt vo)
    {
		object obj = vo;
        // Only informs the player of the needed count; no combine request starts from this path.
        XMain.instance.m_checkWindow.Show(Localization.Get("backpack_tag_popup_title"), string.Format(Localization.Get("backpack_tag_chip_popup_desc_not"), vo.CombineCount), "ok", null, null, XCheckWindow.Mode.OKThenClose);
    }
	
	void AskWindowDelegate(bool isYes, object args)
	{
		if (isYes)
		{
			// The wait window stays up until combinePlayerDebrisCallback closes it.
			XMain.instance.m_waitForServerWindow.Show();
			
			PlayerDebrisVOExt vo = ((PlayerDebrisVOExt)args);
			XMain.instance.usrMgr.CombinePlayerDebris(vo.PlayerDebrisID, combinePlayerDebrisCallback);
		}
	}
	
	
    /// <summary>
    /// 合成玩家候選卡的回呼方法.
    /// </summary>
    /// <param name="isSuccess">Bool is success.</param>
    /// <param name="responseText">Response text.</param>
    /// <param name="errorText">Error text.</param>
    void combinePlayerDebrisCallback(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess)
        {
            this.refreshList();
        }
        else
        {
        }
        // Closed on success and failure alike; a failure leaves the list as it was.
        XMain.instance.m_waitForServerWindow.Close();
		
		// 合成之後一併讓迷你選單進行合成後的資訊更新
		if (CombineCallback != null)
		{
			// Raised whatever the outcome of the request.
			CombineCallback();
		}
    }
}

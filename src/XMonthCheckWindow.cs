/*
 * Shows the monthly sign-in grid built from the user manager's SignVO list, along with the current
 * month number and the team's sign-up count. Show does nothing unless XMain and the list exist.
 * createData rebinds existing rows when the counts match; otherwise it destroys the table children
 * and builds one MonthCheckItem per entry.
 */
using UnityEngine;
using System.Collections.Generic;
using ServerUtils.VO;

public class XMonthCheckWindow : MonoBehaviour {
	
	private XScalePopUpAnimator _m_scalePopUpAnimator;


	[SerializeField]
	private UITable pageTable;

	[SerializeField]
	private UILabel monthlabel;
	[SerializeField]
	private UILabel timeslabel;

	private List<GameObject> objList = new List<GameObject>(); 

	void Start () {
		
		gameObject.SetActive (false);
	}
	public void Show(){
		if(XMain.instance != null && XMain.instance.usrMgr.SignVOList!= null){
			createData(XMain.instance.usrMgr.SignVOList);
			// Month comes from the device's local clock, from 1 to 12.
			monthlabel.text = System.DateTime.Now.Month.ToString();
			timeslabel.text = XMain.instance.usrMgr.teamVO.SignUpCount.ToString();
			if(!gameObject.activeSelf)
				gameObject.SetActive(true);
		}
	}

	public void Close(){
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick,"MonthCheckClose");
		gameObject.SetActive(false);
	}

	private void createData(List<SignVO> voList)
	{
		// Equal counts reuse rows by index: 30 entries and 30 rows are rebound without creating
		// objects.
		if (voList.Count == objList.Count) {
			for (int i = 0; i < voList.Count; i++) {
				objList[i].GetComponent<MonthCheckItem>().SetData(voList[i]);
			}
		} else {
			// Destroy is deferred to the end of the frame, so the children remain in GetChildList
			// during this loop and the indices stay valid.
			for (int i = 0; i < pageTable.GetChildList().Count; i++)
			{
				if (pageTable.GetChildList() [i].gameObject != null)
				{
					Destroy(pageTable.GetChildList()[i].gameObject);
				}
			}
			objList.Clear();
			
			for (int i = 0; i < voList.Count; i++) {
				GameObject sItem = Instantiate(Resources.Load("Prefabs/MonthCheckItem")) as GameObject;
				sItem.transform.parent = pageTable.transform;
				sItem.transform.localScale = Vector3.one;
				sItem.transform.localPosition = Vector3.zero;
				
				sItem.GetComponent<MonthCheckItem>().SetData(voList[i]);
				sItem.AddComponent<UIDragScrollView>().scrollView = pageTable.GetComponent<UIScrollView>();
				objList.Add(sItem);
			}
			pageTable.Reposition();
		}
	}
	
	private int CheckTimes(List<SignVO> voList){
		int count = 0;
		foreach(SignVO item in voList){
			if(item.IsStateReward()){count++;}
		}
		return count;
	}
}

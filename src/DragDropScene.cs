/*
 * Demo grid of draggable items whose labels can be swapped by dropping one item on another. Start
 * spawns one TestPrefab per PositionList entry, with dataList holding "0", "1", and so on, so each
 * label reads "A_" plus its data. Callbacks from the items record the lifted index and swap data
 * entries. refreshData then redraws the labels and snaps every item back to its slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragDropScene : MonoBehaviour {

	public List<Transform> PositionList;
	public GameObject Container;
	List<DragAndDropItem> objList;
	List<string> dataList;

	int onSelectedItem;
	int onSwitchTarget;

	// Use this for initialization
	void Start () {
		objList = new List<DragAndDropItem>();
		dataList = new List<string>();
		createItems();
	}
	
	void createItems()
	{
		for (int i=0; i<PositionList.Count; i++)
		{
			GameObject group_prefabObject = Instantiate(Resources.Load("Prefabs/TestPrefab")) as GameObject;
			group_prefabObject.transform.parent = Container.transform;
			group_prefabObject.transform.localScale = Vector3.one;
			group_prefabObject.transform.localPosition = new Vector3(PositionList[i].localPosition.x, PositionList[i].localPosition.y, 0);
			group_prefabObject.name = "TestPrefab_" + i.ToString();

			group_prefabObject.GetComponent<DragAndDropItem>().SetDelegate(itemOnDragUp, itemOnDropDown, itemOnCollision);
			group_prefabObject.GetComponentInChildren<UILabel>().text = "A_" + i;
			objList.Add(group_prefabObject.GetComponent<DragAndDropItem>());
			dataList.Add(i.ToString());
		}

		Debug.Log("objList.count = " + objList.Count);
	}

	// Update is called once per frame
	void Update () {
	}

	void itemOnDragUp(bool isDragUp)
	{
		if (isDragUp)
		{
			for (int i=0; i<objList.Count; i++)
			{
				if (objList[i].IsDragUp)
				{
					// If more than one item reports IsDragUp, the last index wins.
					onSelectedItem = i;
				}
			}
		}
	}

	void itemOnDropDown(bool isReleased)
	{
		if (isReleased)
		{
		}
	}

	void itemOnCollision(bool isCollision)
	{
		if (isCollision)
		{
			for (int i=0; i<objList.Count; i++)
			{
				if (objList[i].IsCollisioned)
				{
					// Swaps with every item flagged IsCollisioned. For example, dropping item 0 on
					// item 2 turns ["0","1","2"] into ["2","1","0"], which shows A_2, A_1, A_0.
					switchData(onSelectedItem, i);
				}
			}
		}
		else
		{
			refreshData();
		}
	}

	void switchData(int no1, int no2)
	{
		string data = dataList[no1];
		dataList[no1] = dataList[no2];
		dataList[no2] = data;

		refreshData();
	}

	void refreshData()
	{
		for (int i=0; i<dataList.Count; i++)
		{
			// Assumes objList, dataList and PositionList share indices and length, as createItems
			// builds them.
			objList[i].GetComponentInChildren<UILabel>().text = "A_" + dataList[i];
			objList[i].GetComponentInChildren<UILabel>().fontStyle = FontStyle.Normal;
			objList[i].GetComponentInChildren<UILabel>().color = Color.white;
			objList[i].transform.localPosition = new Vector3(PositionList[i].localPosition.x, PositionList[i].localPosition.y, 0);
		}
	}
}

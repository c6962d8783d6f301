using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This script populates a NGUI scroll view list with the provided data
/// by setting the label text of each list item.
/// This offers an efficient way to display a long list of item with minimal CPU usage
/// It works by generating only just the right amount of items to fill the scroll view up
/// as well as adding extra items to the top and bottom as a buffer.
/// </summary>
public class InfiniteList : MonoBehaviour {
	
	/// <summary>
	/// tag name for infinite list item
	/// </summary>
	private const string listItemTag = "listItem";
	
	/// <summary>
	/// The sample cell / item prefab. Make sure you that the prefab's
	/// pivot is set to top-left or else the list item positioning might be off.
	/// </summary>
	public Transform ItemPrefab;
	
	/// <summary>
	/// The UIGrid object for positioning the table cells
	/// </summary>
	public UIGrid Table;
	
	/// <summary>
	/// The draggable scrollview object.
	/// </summary>
	public UIScrollView DraggablePanel;
	
	/// <summary>
	/// The scroll indicator to communicate to the user the position of the
	/// scroll bar accurately based on the list data. 
	/// This is used due to the table's behavior of using a recycled pool of items. 
	/// </summary>
	public Transform ScrollIndicator;
	
	/// <summary>
	/// The table's item vertical height. This data is needed to
	/// properly size the list item pool. Make sure that the item prefab pivot
	/// is set to left-top
	/// </summary>
	public float CellHeight = 94;
	
	/// <summary>
	/// Turn on/off the log messages for testing.
	/// </summary>
	public bool EnableLog = true;
	
	/// <summary>
	/// The size of the table's cell pool
	/// </summary>
	private int poolSize = 6;
	
	/// <summary>
	/// The table's list item pool
	/// </summary>
	private List<Transform> itemsPool = new List<Transform>();
	
	/// <summary>
	/// The extra buffer of list items to prevent pop-ups when scrolling to the top and bottom
	/// of the list.
	/// </summary>
	private int extraBuffer = 3;
	
	/// <summary>
	/// The data tracker to track which data are present in the table at any given scroll position.
	/// </summary>
	private Hashtable dataTracker = new Hashtable();
	
	/// <summary>
	/// The scroll cursor to track the data being displayed during scroll movement
	/// </summary>
	// Data index pointer for data scrolling
	private int scrollCursor;
	
	/// <summary>
	/// The start index for cases when the table needs to be populated starting on an arbitrary item from the data list
	/// </summary>
	//Table Data starting position in DataList
	private int startIndex;
	
	/// <summary>
	/// The data list to populate the list item pool
	/// </summary>
	private ArrayList originalData = new ArrayList();
	/// <summary>
	/// Working copy of originalData. Its Count bounds every recycle step in ItemIsInvisible. Both
	/// lists are replaced on each init.
	/// </summary>
	private ArrayList dataList = new ArrayList();
	
	/// <summary>
	/// The flag to disable re-entry by multiple list items to update the list.
	/// </summary>
	private bool isUpdatingList = false;
	

	// Use this for initialization
	void Start() {
        if (ItemPrefab == null) {
			Debug.LogError("InfiniteListPopulator:: itemPrefab is not assigned");
		}		
        
	}

	// Update is called once per frame
	void Update() {
	}

    /// <summary>
    /// Appends to whatever originalData already holds, so calling this twice shows both lists one
    /// after the other. Display always restarts at data index 0.
    /// </summary>
    public void CreateList(List<object> data) {
        for(int index=0; index<data.Count; index++) {
            originalData.Add(data[index]);
        }
        InitTableView(originalData, 0);
    }

	/// <summary>
	/// Populates the list item's label text with the right data.
	/// You can modify this to support more complex data
	/// </summary>
	/// <param name='item'>
	/// The list item transform
	/// </param>
	/// <param name='dataIndex'>
	/// The index to the actual data.
	/// </param>
	void PopulateListItemWithIndex(Transform item, int dataIndex) {
	}
	
	/// <summary>
	/// Sets the start index parameter.
	/// </summary>
	/// <param name='inStartIndex'>
	/// The start index to be used to populate the list.
	/// </param>
	public void SetStartIndex(int inStartIndex) {
	}
	
	/// <summary>
	/// Sets the original data. This is used for the cases when when the table's
	/// data list needs to be updated
	/// </summary>
	/// <param name='inDataList'>
	/// The new data list that will replace the previous one
	/// </param>
	public void SetOriginalData(ArrayList inDataList) {
        // Stores a copy, so later edits to the caller's list are not seen. The new data only shows
        // up on the next RefreshTableView or InitTableView.
        originalData = new ArrayList(inDataList);
	}
	
	/// <summary>
	/// Refreshes the table view by reset the positions of the list items.
	/// </summary>
	public void RefreshTableView() {
		// This only logs. The refresh still runs, and with no data every pooled row stays
		// inactive.
		if (EnableLog) {
			if (originalData == null || originalData.Count == 0) {
				Debug.LogWarning("InfiniteListPopulator.InitTableView() trying to refresh with no data");
			}
		}	
		
		// Reuses the start index from the last InitTableView call.
		InitTableView(originalData, startIndex);
	}
	
	/// <summary>
	/// Initializes the table view of the infinite list with the specified list items 
	/// starting a the given index
	/// </summary>
	/// <param name='inDataList'>
	/// In data list.
	/// </param>
	/// <param name='inStartIndex'>
	/// In start index.
	/// </param>
	public void InitTableView(ArrayList inDataList, int inStartIndex) {
		InitTableViewImp(inDataList, inStartIndex); 
	}
	
	/// <summary>
	/// Implementation of the table view initialization.
	/// Method used to pass more data to the list item populating methods.
	/// </summary>
	/// <param name='inDataList'>
	/// In data list.
	/// </param>
	/// <param name='inStartIndex'>
	/// In start index.
	/// </param>
	private void InitTableViewImp(ArrayList inDataList, int inStartIndex) {
		
		//Refresh the pool size of the list items every time 
		RefreshPool();
		
		// RefreshPool runs first because it destroys and rebuilds every row. Any tracker entry
		// pointing at the old pool would be meaningless afterwards.
		startIndex = inStartIndex;
		scrollCursor = inStartIndex;
		// Maps data index to pool index (ItemNumber). It must be empty before refilling, because
		// Hashtable.Add throws on a duplicate key.
		dataTracker.Clear();
			
        originalData = new ArrayList(inDataList);
        dataList = new ArrayList(inDataList);
			
        // Counts the pool slots filled. The loop ends when the data or the pool runs out. Example:
        // 20 items, start 0, pool of 8 gives rows for data 0 to 7.
        int item = 0;
        for (int index=startIndex; index<dataList.Count; index++) {
            Transform go = GetItemFromPool(item);
            if(go != null) {
                InitListItemWithIndex(go, index, item);
                if (EnableLog) {
                    Debug.Log(go.name + "::" + go.tag);
                }
                item++;
            }else {
                break;
            }
        }

		// Destroy only takes effect at the end of the frame. The delay lets the rows removed in
		// RefreshPool leave the grid before it is laid out again.
		Invoke("RepositionList", 0.1f);
	}
	
	/// <summary>
	/// Repositions the UIGrid. This is needed for clean up for previous uses of the UIGrid
	/// </summary>
	private void RepositionList() {
		Table.Reposition();
		// Scrolls back to the top, since rows are placed from data startIndex downward.
		DraggablePanel.SetDragAmount(0, 0, false);
		
		// Places rows by pool order, each centred in its cell. With CellHeight 94, row 0 sits at
		// -47 and row 1 at -141.
		for(int i = 0; i < itemsPool.Count; i++) {
			Transform item = itemsPool[i];
			item.localPosition = new Vector3(item.localPosition.x, 
				-(CellHeight/2 + (i * CellHeight)), item.localPosition.z);
	    }		
	}
	
	/// <summary>
	/// Inits the list item with index.
	/// </summary>
	/// <param name='item'>
	/// Item.
	/// </param>
	/// <param name='dataIndex'>
	/// Data index.
	/// </param>
	/// <param name='poolIndex'>
	/// Pool index.
	/// </param>
	private void InitListItemWithIndex(Transform item, int dataIndex, int poolIndex) {
		// These override the PanelObject and ListPopulator set in RefreshPool with the scroll
		// view's own panel.
		item.GetComponent<InfiniteItem>().ItemDataIndex = dataIndex;
		item.GetComponent<InfiniteItem>().ListPopulator =this;
		item.GetComponent<InfiniteItem>().PanelObject = DraggablePanel.panel;
		
		item.name = "item" + (dataIndex).ToString();		
		
		PopulateListItemWithIndex(item, dataIndex);
		// Callers pass itemsPool[poolIndex] as item, so this records dataIndex to ItemNumber. It
		// throws if dataIndex is already tracked.
		dataTracker.Add(itemsPool[poolIndex].GetComponent<InfiniteItem>().ItemDataIndex,
			itemsPool[poolIndex].GetComponent<InfiniteItem>().ItemNumber);
	}
	
	/// <summary>
	/// Prepare list item with index.
	/// </summary>
	/// <param name='item'>
	/// Item.
	/// </param>
	/// <param name='newIndex'>
	/// New index.
	/// </param>
	/// <param name='oldIndex'>
	/// Old index.
	/// </param>
	private void PrepareListItemWithIndex(Transform item, int newIndex, int oldIndex) {
		//Fix the position of the item
		if (newIndex < oldIndex) {
			// Data i and i plus poolSize are exactly one pool-height apart. A row jumps up or down
			// by poolSize * CellHeight, e.g. 8 * 94 = 752, to land in the slot of its new data.
			item.localPosition += new Vector3(0, poolSize * CellHeight, 0);
	    }
		else {
			item.localPosition -= new Vector3(0, poolSize * CellHeight, 0);
	    }
		item.GetComponent<InfiniteItem>().ItemDataIndex = newIndex;
		item.name = "item" + (newIndex).ToString();
		PopulateListItemWithIndex(item, newIndex);
		// The pool slot is moved to the new key. newIndex must not already be tracked, or Add
		// throws.
		dataTracker.Add(newIndex, dataTracker[oldIndex]);
		dataTracker.Remove(oldIndex);
	}

	/// <summary>
	/// Item needs update. The list item invokes the method to update the list items.
	/// </summary>
	/// <returns>
	/// The is not visible.
	/// </returns>
	/// <param name='itemNumber'>
	/// Item's ordinal position in the list scrollview, 
	/// Refer to InfiniteItem script for details
	/// </param>
	public IEnumerator ItemIsInvisible(int itemNumber)
	{
		#region Prevent multiple call of this method
		// As an iterator, this body only runs when the enumerator is iterated, for example by
		// StartCoroutine.
		if (isUpdatingList) {
			yield return null;
		}
		isUpdatingList = true;
		#endregion
		// When the data fits in the pool, every item keeps its own row and nothing is recycled.
		if (dataList.Count > poolSize) {	
			
			#region Find the right index to start updating the list positions
			// itemNumber is the pool index of the row that reported it left the view.
			Transform item = itemsPool[itemNumber];
			int itemDataIndex = item.GetComponent<InfiniteItem>().ItemDataIndex;
			int indexToCheck = 0;
			
			InfiniteItem infItem = null;
			
			#region Scrolling the list down
			// The row of the next data item is still visible, so the list is moving down. Hidden
			// rows above are sent to the bottom.
			if (dataTracker.ContainsKey(itemDataIndex + 1)) { 
				infItem = itemsPool[(int)dataTracker[itemDataIndex + 1]].GetComponent<InfiniteItem>();
			  
				if (infItem != null && infItem.VerifyVisibility()) {
					// Integer division: extraBuffer 3 gives 1, so checking starts one item above
					// the hidden one.
					indexToCheck = itemDataIndex-extraBuffer/2;
					if( dataTracker.ContainsKey(indexToCheck)) {
						// Walks up through tracked indices. The first untracked index marks the
						// top of the rows in use.
						for (int i = indexToCheck; i >= 0; i--) {
						  	
							if (dataTracker.ContainsKey(i)) {
								infItem = itemsPool[(int)dataTracker[i]].GetComponent<InfiniteItem>();
	
								//The item is not visible but is within the buffer, it needs to be updated 
								if (infItem != null && !infItem.VerifyVisibility()) {
									item = itemsPool[(int)dataTracker[i]];
				 					//There's no need to move the items at the top of the infinite list
								  	if ((i + poolSize) < dataList.Count && i > -1)  {
										PrepareListItemWithIndex(item, i + poolSize, i);
									}
								}
							} else {
								//Update scroll cursor;
								scrollCursor = itemDataIndex-1;
								break;
							}
							
						}
					}
				}
			}
			#endregion 
			#region Scrolling the list up
			// Mirror of the downward case. The previous item is visible, so hidden rows below are
			// sent to the top.
			if (dataTracker.ContainsKey(itemDataIndex - 1)) { 
				infItem = itemsPool[(int)dataTracker[itemDataIndex - 1]].GetComponent<InfiniteItem>();
	
				if (infItem != null && infItem.VerifyVisibility()) {				
					indexToCheck = itemDataIndex+extraBuffer/2; 
					if( dataTracker.ContainsKey(indexToCheck)) {
						for (int i = indexToCheck; i < dataList.Count; i++) {
	
							if (dataTracker.ContainsKey(i)) {
								infItem = itemsPool[(int)dataTracker[i]].GetComponent<InfiniteItem>();
								//The item is not visible, it needs to be updated 
								if (infItem != null && !infItem.VerifyVisibility()) {
									item = itemsPool[(int)dataTracker[i]];
				  					//There's no need to move the items at the bottom of the infinite list
								 	if ((i - poolSize) > -1 && i < dataList.Count) {
										PrepareListItemWithIndex(item, i-poolSize, i);
									}
								}
	
							} else { 
								//Update scroll cursor;
								scrollCursor = itemDataIndex +1;
								break;
							}
							
						}
					}
				}
			}
			#endregion 
		}
		#endregion 
		isUpdatingList = false;
	}

	/// <summary>
	/// Gets the item from pool.
	/// </summary>
	/// <returns>
	/// The item from pool.
	/// </returns>
	/// <param name='i'>
	/// The index of the new list menu items.
	/// </param>
	private Transform GetItemFromPool(int i) {
        // Returning null here ends the fill loop in InitTableViewImp once every row is used.
        if (i < 0 || i >= poolSize) {
            return null;
        }
		// Rows are created inactive. Only rows that receive data are shown, so spare rows stay
		// hidden on short lists.
		itemsPool[i].gameObject.SetActive(true);

		return itemsPool[i];
	}
	
	/// <summary>
	/// Refreshs the capacity of the list item pool  based on the
	/// values set in the Inspector for the height of the draggable panel
	/// and the height of each cell.
	/// </summary>
	private void RefreshPool() {
		#region Refresh pool size
		//Get the height of the draggable panel to the calculate the size of the pool
		poolSize = (int)(DraggablePanel.panel.baseClipRegion.w/CellHeight) + extraBuffer;
		
		if (EnableLog) {
			Debug.Log("REFRESH POOL SIZE:::"+poolSize);
		}
        
		#endregion

        #region Reinitialize pool
		//Destroy the original game object items from the pool
		for (int i = 0; i < itemsPool.Count; i++) {
			// Destruction is deferred to the end of the frame (see the delayed RepositionList).
			Destroy (itemsPool[i].gameObject);
		}
			
		//Empty the pool tracker
		itemsPool.Clear();
        #endregion

		#region Repopulate pool
		// poolSize is the number of whole cells in the clip height plus extraBuffer. Example: clip
		// 500, cell 94 gives 5 + 3 = 8 rows.
		for (int i = 0; i < poolSize; i++) {
			Transform item = Instantiate(ItemPrefab) as Transform;
			item.gameObject.SetActive(false);
			item.GetComponent<InfiniteItem>().PanelObject = gameObject.GetComponent<UIPanel>();
			item.GetComponent<InfiniteItem>().ListPopulator = gameObject.GetComponent<InfiniteList>();
			// ItemNumber equals the row's place in itemsPool. dataTracker values index itemsPool
			// through it.
			item.GetComponent<InfiniteItem>().ItemNumber = i; 
            item.name = "item" + i;
			// Parenting under the grid makes UIGrid.Reposition include the row.
			item.parent = Table.transform;
			itemsPool.Add(item);
			
			
	    }
		#endregion
	}	

}

/*
 * Rebuilds a grid of QuestRoll rows from a list of quest records and removes them when the list
 * closes. SetData empties the grid and then adds one row prefab per record, giving each the
 * record, the shared scroll view and the list type. The panel stays invisible while the rows are
 * built.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestScrollList : MonoBehaviour
{
	public UIScrollView m_ScrollView;
	public UIGrid m_Grid;

	public void SetData(List<QuestVOExt> voList, XQuestListPage.QuestType type)
	{
		if(m_Grid == null)
			return;

		ClearScrollItem();
		// Alpha is 0 during the rebuild and set back to 1 afterwards, even when voList is empty.
		m_ScrollView.panel.alpha = 0;

		for(int i=0; i<voList.Count ; i++)  {
			GameObject item = Resources.Load("Prefabs/UI/QuestRoll") as GameObject;

			QuestRoll qr = NGUITools.AddChild(m_Grid.gameObject, item).GetComponent<QuestRoll>();
			qr.SetData(voList[i], m_ScrollView, type);

			m_Grid.AddChild(qr.transform);
		}

		m_ScrollView.panel.alpha = 1;
	}

	void RePosScrollBar()
	{
		m_ScrollView.verticalScrollBar.value = 0;
		m_ScrollView.panel.alpha = 1;
	}

	public void ShowQuestList()
	{
		gameObject.SetActive(true);
	}

	public void CloseQuestList()
	{
		ClearScrollItem();
		// Rows are cleared before hiding, so the grid stays empty when shown again until SetData
		// runs.
		gameObject.SetActive(false);
	}

	public void ClearScrollItem()
	{
		// Rows are removed from the last one back to the first.
		for(int i=m_Grid.GetChildList().Count-1; i>=0 ; i-- )  {
			// Walking backwards keeps the lower indices valid while each child is taken out.
			Transform child = m_Grid.GetChild(i);
			m_Grid.RemoveChild(child);
			Destroy(child.gameObject);
		}
	}
}

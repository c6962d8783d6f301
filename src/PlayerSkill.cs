using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Skill list on the detail page: one SkillItem row per skill, or a single "none" row when the
/// player has none.
/// </summary>
public class PlayerSkill : MonoBehaviour 
{
	public UIGrid Grid;
    private List<SkillItem> skillItemList;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void CreateItems(PlayerVOExt vo)
    {
        this.skillItemList = new List<SkillItem>();

        // A null or empty skill list still yields one placeholder row, so the table is never
        // empty.
        if (vo.SkillTypes == null || vo.SkillTypes.Count == 0)
        {
			GameObject skillItem = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/SkillItem"));

			Grid.AddChild(skillItem.transform);

			skillItem.transform.localScale = Vector3.one;

			skillItem.GetComponent<SkillItem>().SetSkillNone();

            skillItemList.Add(skillItem.GetComponent<SkillItem>());
        }
        else
        {
            List<string> skillList = vo.SkillTypes;

            for (int i = 0; i < vo.SkillTypes.Count; i++)
            {
                GameObject skillItem = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/SkillItem"));

                Grid.AddChild(skillItem.transform);

				skillItem.transform.localScale = Vector3.one;

				// The index and talent go to each row; every skill type must be a key in
				// SkillData.
				skillItem.GetComponent<SkillItem>().SetItemData(XMain.instance.usrMgr.SkillData[skillList[i]], i, vo.Talent);

                skillItemList.Add(skillItem.GetComponent<SkillItem>());
            }
        }

		base.gameObject.GetComponent<UITable>().Reposition();
	}

	/// <summary>
	/// Destroys rows immediately so the following CreateItems and Reposition do not lay out old
	/// rows, and empties the list, so a second call before CreateItems does nothing.
	/// </summary>
	public void ClearItems()
	{
        if (skillItemList == null || skillItemList.Count == 0)
		{

		}
		else
		{
            for (int i = 0; i < skillItemList.Count; i++)
			{
                DestroyImmediate(skillItemList[i].gameObject);
			}
            skillItemList.Clear();
		}
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Friendship list: currently always adds a single "none" entry, whatever the player.
/// </summary>
public class PlayerFriendship : MonoBehaviour
{
    public UIGrid Grid;
    private List<SkillItem> skillItemList;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Call ClearItems first; this replaces the list, and items from an earlier call would stay in
    /// the grid, no longer tracked.
    /// </summary>
    public void CreateItems(PlayerVOExt vo)
    {
        this.skillItemList = new List<SkillItem>();

        GameObject skillItem = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/SkillItem"));

        Grid.AddChild(skillItem.transform);

        skillItem.transform.localScale = Vector3.one;

        skillItem.GetComponent<SkillItem>().SetFriendshipNone();

        skillItemList.Add(skillItem.GetComponent<SkillItem>());
        

        // The table is repositioned after adding so the new row is laid out this frame.
        base.gameObject.GetComponent<UITable>().Reposition();

    }

    /// <summary>
    /// Destroys the tracked items and empties the list, so a second call before CreateItems does
    /// nothing.
    /// </summary>
    public void ClearItems()
    {
        if (skillItemList == null || skillItemList.Count == 0)
        {

        }
        else
        {
            UnityEngine.Debug.Log("Friendship ClearItems = " + skillItemList.Count);
            for (int i = 0; i < skillItemList.Count; i++)
            {
                DestroyImmediate(skillItemList[i].gameObject);
            }
            skillItemList.Clear();
        }
    }
}

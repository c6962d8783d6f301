/*
 * Fills a skill row's name, description and unlock message. The lock message names the talent
 * needed for the row's slot: order 0 to 3 maps to +0, +1, +4 and +7. The three-argument
 * SetItemData also hides the message when the given talent meets that requirement. SetSkillNone
 * and SetFriendshipNone show placeholder texts instead and hide the message.
 */
using UnityEngine;

public class SkillItem : MonoBehaviour {

	// gui var
	public UILabel SkillName;
    public UILabel SkillDesc;
    public UILabel LockMessage;

    #region MonoBehaviour
	
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
    #endregion
    /// <summary>
    /// talent is parsed with int.Parse, so a non-numeric string throws FormatException. Example:
    /// order 2 with talent "5" writes the +4 message and hides it, because 5 &gt;= 4; with talent
    /// "3" the message stays visible. An order outside 0 to 3 changes only the name and
    /// description.
    /// </summary>
    public void SetItemData(SkillVOExt vo, int order, string talent)
    {
        this.SkillName.text = vo.SkillName;
        this.SkillDesc.text = vo.SkillDesc;
        if (order == 0)
        {
            // The +N value is wrapped in NGUI color markup before it is inserted into the
            // localized format string.
            LockMessage.text = string.Format(Localization.Get("skillitem_lockmessage"),
                                             " [fd6602]+0[-] ");
            if (int.Parse(talent) >= 0)
            {
                // This method only deactivates the label; it never activates it when a requirement
                // is unmet.
                LockMessage.gameObject.SetActive(false);
            }
        }
        else if (order == 1)
        {
            LockMessage.text = string.Format(Localization.Get("skillitem_lockmessage"),
                                             " [fd6602]+1[-] ");
            if (int.Parse(talent) >= 1)
            {
                LockMessage.gameObject.SetActive(false);
            }
        }
        else if (order == 2)
        {
            LockMessage.text = string.Format(Localization.Get("skillitem_lockmessage"),
                                             " [fd6602]+4[-] ");
            if (int.Parse(talent) >= 4)
            {
                LockMessage.gameObject.SetActive(false);
            }
        }
        else if (order == 3)
        {
            LockMessage.text = string.Format(Localization.Get("skillitem_lockmessage"),
                                             " [fd6602]+7[-] ");
            if (int.Parse(talent) >= 7)
            {
                LockMessage.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Uses the same order-to-requirement mapping as the overload above, but leaves the visibility
    /// of LockMessage unchanged.
    /// </summary>
    public void SetItemData(SkillVOExt vo, int order)
    {
        this.SkillName.text = vo.SkillName;
        this.SkillDesc.text = vo.SkillDesc;
        if (order == 0)
        {
            LockMessage.text = string.Format(Localization.Get("skillitem_lockmessage"),
                                             " [fd6602]+0[-] ");
        }
        else if (order == 1)
        {
            LockMessage.text = string.Format(Localization.Get("skillitem_lockmessage"),
                                             " [fd6602]+1[-] ");
        }
        else if (order == 2)
        {
            LockMessage.text = string.Format(Localization.Get("skillitem_lockmessage"),
                                             " [fd6602]+4[-] ");
        }
        else if (order == 3)
        {
            LockMessage.text = string.Format(Localization.Get("skillitem_lockmessage"),
                                             " [fd6602]+7[-] ");
        }
    }

    public void SetSkillNone()
    {
        this.SkillName.text = Localization.Get("skillitem_title_none");
        this.SkillDesc.text = Localization.Get("skillitem_desc_none");
        LockMessage.text = string.Empty;
        LockMessage.gameObject.SetActive(false);
    }

    public void SetFriendshipNone()
    {
        this.SkillName.text = Localization.Get("skillitem_title_none");
        this.SkillDesc.text = Localization.Get("skillitem_desc_none_friendship");
        LockMessage.text = string.Empty;
        LockMessage.gameObject.SetActive(false);
    }
}

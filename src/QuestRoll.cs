/*
 * Fills one quest-list row from a quest record and sends its button presses to the quest manager.
 * SetData must run before anything else. It finds the child widgets through SetReference, stores
 * the record and list type that PlayBoss, PlayQuest and PlayBossReply read later, and hooks both
 * buttons' drag handlers to the list's shared scroll view. For challenge rows, the quest state
 * picks one matching index into the badge, ribbon-colour and title arrays, while special rows hide
 * the state label, ribbon and frame.
 */
using UnityEngine;
using ServerUtils.VO;
using Galtevio.Utils;

public class QuestRoll : MonoBehaviour
{
	/// <summary>
	/// Widget fields are filled lazily by SetReference from fixed child paths under BossBtn and
	/// QuestBtn, and a field that is already set keeps its value.
	/// </summary>
	UITexture bossIcon;
	UISprite bossStateIcon;
	UISprite questFrame;
	UILabel questNameLabel;
	UISprite questIcon;
	UILabel questStateLabel;
	UISprite ribbonIcon;
	UISprite questTitle;

	UIDragScrollView bossScorllView;
	UIDragScrollView questScorllView;

	/// <summary>
	/// SetData picks a badge by state: index 1 for playing and for special rows, 3 for playable,
	/// and 0 otherwise. Index 2 is not read here.
	/// </summary>
	string[] challengeLabelSprite = new string[]{
		"font_mission_017",
		"font_mission_019",
		"font_mission_020",
		"font_mission_021"
	};

	/// <summary>
	/// Challenge-row ribbon colours, and btnSpriteList below uses the same index for each state: 0
	/// for playing, 1 for playable, 2 for any other state.
	/// </summary>
	Color[] ribbonColorList = new Color[]{
		new Color(0.8f, 0.2666667f, 0.2784314f),
		new Color(0.3568628f, 0.5294118f, 0.0627451f),
		new Color(0.05490196f, 0.5882353f, 0.5764706f),
	};

	string[] btnSpriteList = new string[]{
		"commonunit_019",
		"commonunit_013",
		"commonunit_018",
	};

	/// <summary>
	/// SetData sets this field, and PlayBoss, PlayQuest and PlayBossReply dereference it, so they
	/// need SetData to have run first.
	/// </summary>
	ServerUtils.VO.QuestVO m_VO;
	XQuestListPage.QuestType m_type;

	SpritePack tx;


	void SetReference() 
	{
		// Unlike the widget fields, the icon pack is loaded again on every SetReference call.
		tx = ( (GameObject)UnityEngine.Resources.Load("OfflineData/CharIcon") ).GetComponent<SpritePack>();

		if(bossIcon == null)  {
			bossIcon = transform.FindChild("BossBtn/Icon").GetComponent<UITexture>();
		}
		if(bossStateIcon == null)  {
			bossStateIcon = transform.FindChild("BossBtn/Label").GetComponent<UISprite>();
		}
		if(bossScorllView == null)  {
			bossScorllView = transform.FindChild("BossBtn").GetComponent<UIDragScrollView>();
		}
		if(questFrame == null)  {
			questFrame = transform.FindChild("QuestBtn/Background").GetComponent<UISprite>();
		}
		if(questNameLabel == null)  {
			questNameLabel = transform.FindChild("QuestBtn/Name").GetComponent<UILabel>();
		}
		if(questIcon == null)  {
			questIcon = transform.FindChild("QuestBtn/Icon").GetComponent<UISprite>();
		}
		if(questStateLabel == null)  {
			questStateLabel = transform.FindChild("QuestBtn/State").GetComponent<UILabel>();
		}
		if(ribbonIcon == null)  {
			ribbonIcon = transform.FindChild("QuestBtn/Ribbon").GetComponent<UISprite>();
		}
		if(questTitle == null)  {
			questTitle = transform.FindChild("QuestBtn/Title").GetComponent<UISprite>();
		}
		if(questScorllView == null)  {
			questScorllView = transform.FindChild("QuestBtn").GetComponent<UIDragScrollView>();
		}
	}

	public void SetData(QuestVOExt vo, UIScrollView sView, XQuestListPage.QuestType type) 
	{
		SetReference();
		// Both buttons pass drags to the list's scroll view, so dragging on a row scrolls the
		// whole list.
		bossScorllView.scrollView = sView;
		questScorllView.scrollView  = sView;

		m_VO = vo;
		m_type = type;

		questNameLabel.text = m_VO.QuestName;
		// When the pack has a texture for QuestIcon, it is applied only if its name differs from
		// the quest code. When the pack has none, the texture of the sprite returned by
		// RandomSpriteName is used.
		Texture2D tex = tx.GetTexture(m_VO.QuestIcon); 
		if(tex != null)  {
			if(!m_VO.QuestCode.Equals((tex).name))  {
				Texture texture;
				bossIcon.material.mainTexture =  texture = (tex);
				bossIcon.mainTexture = texture;
			}
		}else  {
			Texture texture;
			bossIcon.material.mainTexture =  texture = ( tx.RandomSpriteName().texture);
			bossIcon.mainTexture = texture;
		}

		questIcon.spriteName = QuestIconName();

		// For example, a playable challenge quest hides the frame and gets badge index 3, ribbon
		// colour 1, title sprite commonunit_013 and the questlist_unlock text.
		if(m_type == XQuestListPage.QuestType.Challenge)  {

			if(m_VO.IsStatePlaying())  {
				questStateLabel.text = Localization.Get("questlist_isplaying");
				bossStateIcon.spriteName = challengeLabelSprite[1];

				questFrame.gameObject.SetActive(true);
				ribbonIcon.color = ribbonColorList[0];
				questTitle.spriteName = btnSpriteList[0];
			}else  {

				questFrame.gameObject.SetActive(false);

				if(m_VO.IsStatePlayable())   {
					bossStateIcon.spriteName = challengeLabelSprite[3];
					questStateLabel.text = Localization.Get("questlist_unlock");

					ribbonIcon.color = ribbonColorList[1];
					questTitle.spriteName = btnSpriteList[1];
				}else  {
					bossStateIcon.spriteName = challengeLabelSprite[0];
					questStateLabel.text = Localization.Get("questlist_lock");

					ribbonIcon.color = ribbonColorList[2];
					questTitle.spriteName = btnSpriteList[2];
				}
			}
		}else  if(m_type == XQuestListPage.QuestType.Special)  {

			// Special rows hide the label and ribbon instead of setting them. Any other type keeps
			// the prefab's state visuals and only gets its name and icons set.
			questStateLabel.gameObject.SetActive(false);
			ribbonIcon.gameObject.SetActive(false);

			questFrame.gameObject.SetActive(false);
			bossStateIcon.spriteName = challengeLabelSprite[1];
		}

		// Runs after every branch, so the badge is resized to the native size of whichever sprite
		// was chosen.
		bossStateIcon.MakePixelPerfect();
	}

	string QuestIconName () 
	{
		return "dungeonmap_test_001";
	}

	public void PlayBoss () 
	{
		// Only playable or playing quests go on. The message board is cleared and the quest toggle
		// is set for any type that passes this check, even one that sent no request.
		if(!m_VO.IsStatePlayable() && !m_VO.IsStatePlaying())
			return;

		if(m_type == XQuestListPage.QuestType.Challenge)  {
			XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "RequestPlayBoss");
			XMain.instance.QuestMgr.RequestPlayBoss(m_VO.QuestCode, PlayBossReply);
		}else if(m_type == XQuestListPage.QuestType.Special)  {
			XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "RequestPlayElite");
			XMain.instance.QuestMgr.RequestPlayElite(m_VO.QuestCode, PlayBossReply);
		}

		XQuestPagePrefab.Instance.ClearMessageBoard(XQuestPagePrefab.EnemyType.Boss);

		XLobby.instance.m_menuManager.m_questToggle.value = true;
	}

	public void PlayQuest () 
	{
		// Sent before the checks, so rejected presses are still logged.
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "RequestPlayQuest");

		if(m_VO.IsStateUnplayable() || m_VO.IsQuestTypeElite())
			return;

		if(m_type == XQuestListPage.QuestType.Challenge)  {
			// If this quest is already the manager's PlayQuestCode, a hint is shown and no new
			// request is sent.
			if(m_VO.QuestCode.Equals(XMain.instance.QuestMgr.PlayQuestCode))  {
				XMain.instance.hintMessage.ShowHint(Localization.Get("questlist_playquest_notice"));
				return ;
			}
				
			XMain.instance.QuestMgr.RequestPlayQuest(m_VO.QuestCode, PlayQuestReply);
			XLobby.instance.m_menuManager.m_questToggle.value = true;
		}
	}


	void PlayBossReply(bool isSuccess, string resp, string error)
	{
		if(isSuccess)  {
			// On success the tip is the quest name with a fixed suffix. A failed reply leaves the
			// tip as it was, and resp and error are not read.
			XQuestPagePrefab.Instance.SetNextGameTip(m_VO.QuestName+"的Boss");
		}
	}

	void PlayQuestReply(bool isSuccess, string resp, string error)
	{
		if(isSuccess)  {
		}
	}
}

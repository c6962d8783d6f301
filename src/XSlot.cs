/*
 * Drives one slot widget: an icon, a message label and four groups of sprites for element,
 * ranking, type and part. Each Switch method hides every sprite of its group and then, unless
 * turnOffAll is set, shows the one matching its enum, so at most one sprite per group is visible.
 * The only callers in this class pass turnOffAll as true through the isEmpty setter. Awake uses
 * that setter to start every slot with all group sprites and the ranking background hidden. A
 * press is forwarded to m_onPressDel with the slot itself.
 */
using UnityEngine;

public class XSlot : MonoBehaviour {
	[System.Serializable]
	public class Element {
		public UISprite m_non;
		public UISprite m_fire;
		public UISprite m_water;
		public UISprite m_forest;
		public UISprite m_light;
		public UISprite m_dark;
	}

	[System.Serializable]
	public class Ranking {
		public UISprite m_n;
		public UISprite m_hn;
		public UISprite m_r;
		public UISprite m_hr;
		public UISprite m_sr;
		public UISprite m_ssr;
	}

	[System.Serializable]
	public class Type {
		public UISprite m_slash;
		public UISprite m_blunt;
		public UISprite m_piercing;
		public UISprite m_armor;
		public UISprite m_trinket;
	}

	[System.Serializable]
	public class Part {
		public UISprite m_leftHand;
		public UISprite m_rightHand;
		public UISprite m_body;
		public UISprite m_head;
		public UISprite m_trinket;
		public UISprite m_non;
	}

	public enum ElementEnum {
		Non, 
		Fire, 
		Water, 
		Forest, 
		Light, 
		Dark
	}
	
	public enum RankingEnum {
		N, 
		HN, 
		R, 
		HR,
		SR,
		SSR
	}
	
	public enum TypeEnum {
		Slash, 
		Blunt, 
		Piercing, 
		Armor,
		Trinket
	}
	public enum PartEnum {
		LeftHand, 
		RightHand, 
		Body, 
		Head,
		Trinket,
		Non
	}

	/// <summary>
	/// Receives the pressed slot, so one handler can serve many slots.
	/// </summary>
	public System.Action<XSlot> m_onPressDel;

	public UITexture m_icon;
	public UILabel m_msg;
	
	public UISprite m_bkEmpty;
	/// <summary>
	/// Shown only together with a ranking sprite; SwitchRanking hides it along with them.
	/// </summary>
	public UISprite m_bk;
	public Element m_element;
	public Ranking m_ranking;
	public Type m_type;
	public Part m_part;

	public string m_id = string.Empty;

	/// <summary>
	/// Backing field for isEmpty; only a value of true triggers any sprite change.
	/// </summary>
	bool _m_isEmpty = false;
	public bool isEmpty {
		set{
			_m_isEmpty = value;
			if(_m_isEmpty) {
				// The enum values are ignored because turnOffAll is true; setting isEmpty to false
				// leaves every sprite as it is.
				SwitchElement(ElementEnum.Non , true);
				SwitchRanking(RankingEnum.N , true );
				SwitchType(TypeEnum.Armor, true);
				SwitchPart(PartEnum.Non, true);
			}
		}
		get{
			return _m_isEmpty;
		}
	}

	public void SetupInfo(){
	}
	
	/// <summary>
	/// Does nothing when no handler is assigned.
	/// </summary>
	public void OnPress() {

		if (m_onPressDel != null) {
			m_onPressDel(this);
		}
	}

	void Awake() {
		m_id = string.Empty;
		// m_msg must be assigned in the Inspector, as it is used without a null check.
		m_msg.text = string.Empty;
		isEmpty = true;
	}
	
	/// <summary>
	/// Hiding all six first keeps the group exclusive, whatever was shown before.
	/// </summary>
	void SwitchElement(ElementEnum ele, bool turnOffAll) {
		m_element.m_fire.gameObject.SetActive(false);
		m_element.m_water.gameObject.SetActive(false);
		m_element.m_forest.gameObject.SetActive(false);
		m_element.m_light.gameObject.SetActive(false);
		m_element.m_dark.gameObject.SetActive(false);
		m_element.m_non.gameObject.SetActive(false);
		// With turnOffAll true, the argument is ignored and the whole group stays hidden.
		if(turnOffAll == false) {
			switch(ele) {
			case ElementEnum.Fire:
				m_element.m_fire.gameObject.SetActive(true);
				break;
			case ElementEnum.Water:
				m_element.m_water.gameObject.SetActive(true);
				break;
			case ElementEnum.Forest:
				m_element.m_forest.gameObject.SetActive(true);
				break;
			case ElementEnum.Light:
				m_element.m_light.gameObject.SetActive(true);
				break;
			case ElementEnum.Dark:
				m_element.m_dark.gameObject.SetActive(true);
				break;
			case ElementEnum.Non:
				m_element.m_non.gameObject.SetActive(true);
				break;
			}
		}
	}
	
	void SwitchRanking(RankingEnum ranking, bool turnOffAll) {
		m_bk.gameObject.SetActive (false);
		m_ranking.m_n.gameObject.SetActive(false);
		m_ranking.m_hn.gameObject.SetActive(false);
		m_ranking.m_r.gameObject.SetActive(false);
		m_ranking.m_hr.gameObject.SetActive(false);
		m_ranking.m_sr.gameObject.SetActive(false);
		m_ranking.m_ssr.gameObject.SetActive(false);
		if(turnOffAll == false) {
			// The background reappears only when a ranking is shown.
			m_bk.gameObject.SetActive (true);
			switch(ranking) {
			case RankingEnum.N:
				m_ranking.m_n.gameObject.SetActive(true);
				break;
			case RankingEnum.HN:
				m_ranking.m_hn.gameObject.SetActive(true);
				break;
			case RankingEnum.R:
				m_ranking.m_r.gameObject.SetActive(true);
				break;
			case RankingEnum.HR:
				m_ranking.m_hr.gameObject.SetActive(true);
				break;
			case RankingEnum.SR:
				m_ranking.m_sr.gameObject.SetActive(true);
				break;
			case RankingEnum.SSR:
				m_ranking.m_ssr.gameObject.SetActive(true);
				break;
			}
		}
	}
	
	void SwitchType(TypeEnum type, bool turnOffAll) {
		m_type.m_slash.gameObject.SetActive(false);
		m_type.m_blunt.gameObject.SetActive(false);
		m_type.m_piercing.gameObject.SetActive(false);
		m_type.m_armor.gameObject.SetActive(false);
		m_type.m_trinket.gameObject.SetActive(false);
		if(turnOffAll == false) {
			switch(type) {
			case TypeEnum.Slash:
				m_type.m_slash.gameObject.SetActive(true);
				break;
			case TypeEnum.Blunt:
				m_type.m_blunt.gameObject.SetActive(true);
				break;
			case TypeEnum.Piercing:
				m_type.m_piercing.gameObject.SetActive(true);
				break;
			case TypeEnum.Armor:
				m_type.m_armor.gameObject.SetActive(true);
				break;
			case TypeEnum.Trinket:
				m_type.m_trinket.gameObject.SetActive(true);
				break;
			}
		}
	}
	
	void SwitchPart(PartEnum part, bool turnOffAll) {
		m_part.m_leftHand.gameObject.SetActive(false);
		m_part.m_rightHand.gameObject.SetActive(false);
		m_part.m_body.gameObject.SetActive(false);
		m_part.m_head.gameObject.SetActive(false);
		m_part.m_trinket.gameObject.SetActive(false);
		m_part.m_non.gameObject.SetActive(false);
		if(turnOffAll == false) {
			switch(part) {
			case PartEnum.LeftHand:
				m_part.m_leftHand.gameObject.SetActive(true);
				break;
			case PartEnum.RightHand:
				m_part.m_rightHand.gameObject.SetActive(true);
				break;
			case PartEnum.Body:
				m_part.m_body.gameObject.SetActive(true);
				break;
			case PartEnum.Head:
				m_part.m_head.gameObject.SetActive(true);
				break;
			case PartEnum.Trinket:
				m_part.m_trinket.gameObject.SetActive(true);
				break;
			case PartEnum.Non:
				m_part.m_non.gameObject.SetActive(true);
				break;
			}
		}
	}
}

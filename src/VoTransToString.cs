/*
 * Turns a trade response into display text that lists reward players, then player debris, then
 * items, with the star and debris words taken from Localization. TradeRespItem joins them into one
 * string that opens with a newline and ends each entry with one. TradeRespItemList returns the
 * same entries as a list whose first element is empty. Lists that are null or empty add nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using ServerUtils.VO;

public class VoTransToString : MonoBehaviour {
	static public string TradeRespItem(TradePlayerRespVO vo) {
		string resultStr = string.Empty + "\n";
		if (vo.RewardPlayerList != null && vo.RewardPlayerList.Count != 0) {
			foreach (PlayerVO player in vo.RewardPlayerList) {
				resultStr += player.Star + Localization.Get("star") + " " + player.PlayerName + "\n";
			}
		}
		if (vo.PlayerDebris != null && vo.PlayerDebris.Count != 0) {
			foreach (PlayerDebrisVO debris in vo.PlayerDebris) {
				// A debris entry reads the star count, the star word, the name, the debris word,
				// then "*" and the count.
				resultStr += debris.Star + Localization.Get("star") + " " + debris.PlayerName + " " + Localization.Get("debris") + " *" + debris.Count + "\n";
			}
		}
		if (vo.Item != null && vo.Item.Count != 0) {
			foreach (ItemVO item in vo.Item) {
				resultStr += item.Count + " " + item.ItemName + "\n";
			}
		}
		return resultStr;
	}

	static public List<string> TradeRespItemList(TradePlayerRespVO vo) {
		List<string> tmpList = new List<string>();
		tmpList.Add(string.Empty);
		if (vo.RewardPlayerList != null && vo.RewardPlayerList.Count != 0) {
			foreach (PlayerVO player in vo.RewardPlayerList) {
				tmpList.Add(player.Star + Localization.Get("star") + " " + player.PlayerName);
			}
		}
		if (vo.PlayerDebris != null && vo.PlayerDebris.Count != 0) {
			foreach (PlayerDebrisVO debris in vo.PlayerDebris) {
				tmpList.Add(debris.Star + Localization.Get("star") + " " + debris.PlayerName + " " + Localization.Get("debris") + " *" + debris.Count);
			}
		}
		if (vo.Item != null && vo.Item.Count != 0) {
			foreach (ItemVO item in vo.Item) {
				tmpList.Add(item.Count + " " + item.ItemName);
			}
		} 
		return tmpList;
	}
}

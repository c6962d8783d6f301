/*
 * Builds a localized inning label by joining "quest_" lookups for the inning number, the innings
 * word and the top or bottom part.
 */
using UnityEngine;

public class StringUtils : MonoBehaviour {
	
	//return the string of innings and top/bottom
	public static string InningsString(int innings, string topORbottom)
	{
		string str = string.Empty;
		if(innings <= 10){
			str = Localization.Get("quest_" + innings) + Localization.Get("quest_innings") + Localization.Get("quest_" + topORbottom);
		}else if(innings < 100){
			string number = innings.ToString();
			str = Localization.Get("quest_" + number[0]) + Localization.Get("quest_" + number[1]) + Localization.Get("quest_innings") + Localization.Get("quest_" + topORbottom);
		}
		return str;
	}
	
}

/*
 * Formats a count of minutes as days, hours and minutes with Chinese unit suffixes, dropping
 * larger units that are zero and, between one hour and one day, a zero minute part.
 */
using UnityEngine;

public class TimeToString : MonoBehaviour {

	/// <summary>
	/// 將分鐘換成時間格式字串
	/// </summary>
	/// <param name="minute"> >= 0, 分鐘 </param>
	/// <returns> 不含秒數 拼出 "?天?小時?分 格式的字串" </returns>
	static public string ConvertMinuteToString(long minute) {
		string resultStr = string.Empty;
		// For example, 1500 gives 1天1小時0分 and 120 gives 2小時.
		if (minute >= 1440) {
			resultStr += ((int)(minute / 1440)).ToString() + "天" + ((int)(minute % 1440) / 60).ToString() + "小時" + (minute % 60).ToString() + "分";
		} else if (minute < 1440 && minute >= 60) {
			if (minute % 60 == 0) resultStr += ((int)(minute % 1440) / 60).ToString() + "小時";
			else resultStr += ((int)(minute % 1440) / 60).ToString() + "小時" + (minute % 60).ToString() + "分";
		} else if (minute < 60) {
			resultStr += (minute % 60).ToString() + "分";
		}
		return resultStr;
	}
}

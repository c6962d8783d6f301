/*
 * Provides fixed sample data through static members: a scripted game log, a countdown list, and
 * six PlayerVOExt objects built from JSON text. The player objects are split into two lists of
 * three. The player objects live in public static fields that are set up when the type is first
 * used. The two list methods wrap those same shared instances, so a change made through one list
 * is seen by every other holder. The log and countdown methods build new lists on each call, so
 * callers may change them freely.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestData : MonoBehaviour {
	/// <summary>
	/// The constructor does no work, and every data member is static, so no instance is needed to
	/// read any of this data.
	/// </summary>
	public TestData()
	{
		
	}

	/// <summary>
	/// Entries are in play order. Each half-inning opens with a marker made of the inning number
	/// and '上' or '下'. After it come optional notices such as pitcher or fielder changes, then
	/// at-bat lines. An at-bat line starts with a [ffff00]n[-] colour tag around n, the at-bat's
	/// count within that half-inning, followed by the batting slot, position, name, a colon and the
	/// result. Score lines have the form "team (a) : (b) team".
	/// </summary>
	public static List<string> TestGameLog()
	{
		List<string> result = new List<string>();

		// A marker line carries only the inning and half, with no tag, so a reader can tell it
		// apart from at-bat lines by the missing colour prefix.
		result.Add("1上");
		result.Add("義大犀牛 先發投手 賈西亞");
		// The tagged count restarts at 1 after every marker, while the batting slot after it
		// continues from where that team stopped in its last half-inning, for example slot 7
		// opening inning 2.
		result.Add("[ffff00]1[-]第1棒右外野手 張正偉 : 投手前反彈球遭到刺殺，一出局");
		result.Add("[ffff00]2[-]第2棒中堅手 張志豪 : 二壘方向滾地球遭到刺殺，兩出局");
		result.Add("[ffff00]3[-]第3棒左外野手 周思齊 : 左外野方向安打上二壘");
		result.Add("[ffff00]4[-]第4棒一壘手 彭政閔 : 三游間穿越安打，送回二壘跑者，帶有一分打點，打者上一壘");
		// A score line follows most half-innings even when the numbers have not changed, as here,
		// where 1 : 0 repeats through inning 4.
		result.Add("中信兄弟 (1) : (0) 義大犀牛");
		result.Add("[ffff00]5[-]第5棒指定打擊 許基宏 : 一壘滾地球接球失誤，一三壘有人");
		result.Add("[ffff00]6[-]第6棒三壘手 黃仕豪 : 二壘方向滾地球傳二壘封殺跑者，三出局");
		result.Add("中信兄弟 (1) : (0) 義大犀牛");
		result.Add("1下");
		result.Add("中信兄弟象 先發投手 林煜清");
		result.Add("[ffff00]1[-]第1棒右外野手 張建銘 : 左外野方向飛球遭到接殺，一出局");
		result.Add("[ffff00]2[-]第2棒左外野手 胡金龍 : 右外野方向飛球遭到接殺，兩出局");
		result.Add("[ffff00]3[-]第3棒一壘手 林益全 : 獲得四壞球保送上一壘");
		result.Add("[ffff00]4[-]第4棒中堅手 高國輝 : 遭到三振，三出局");
		result.Add("中信兄弟 (1) : (0) 義大犀牛");
		result.Add("2上");
		result.Add("[ffff00]1[-]第7棒捕手 黃鈞聲 : 中野方向飛球遭到接殺，一出局");
		result.Add("[ffff00]2[-]第8棒二壘手 陳偉漢 : 投手前反彈球遭到刺殺，兩出局");
		result.Add("[ffff00]3[-]第9棒游擊手 王勝偉 :三壘方向滾地球遭到刺殺，三出局");
		result.Add("中信兄弟 (1) : (0) 義大犀牛");
		result.Add("2下");
		result.Add("[ffff00]1[-]第5棒指定打擊 鄭達鴻 : 遭到三振，一出局");
		result.Add("[ffff00]2[-]第6棒捕手 方克偉 : 投手前反彈球遭到刺殺，兩出局");
		result.Add("[ffff00]3[-]第7棒三壘手 鄭兆行 : 遭到三振，三出局");
		result.Add("中信兄弟 (1) : (0) 義大犀牛");
		result.Add("3上");
		result.Add("[ffff00]1[-]第1棒右外野手 張正偉 : 遭到三振，一出局");
		result.Add("[ffff00]2[-]第2棒中堅手 張志豪 : 遭到三振，兩出局");
		result.Add("[ffff00]3[-]第3棒左外野手 周思齊 : 右外野方向安打上一壘");
		result.Add("[ffff00]4[-]第4棒一壘手 彭政閔 : 二壘方向滾地球傳二壘封殺跑者，三出局");
		result.Add("中信兄弟 (1) : (0) 義大犀牛");
		result.Add("3下");
		result.Add("[ffff00]1[-]第8棒二壘手 藍少白 : 游擊方向鵬飛球遭到接殺，一出局");
		result.Add("[ffff00]2[-]第9棒游擊手 林瑋恩 : 二游間強襲穿越安打上一壘");
		result.Add("[ffff00]3[-]第1棒右外野手 張建銘 : 二壘方向滾地球遭到刺殺，兩出局，跑者推進至二壘");
		result.Add("[ffff00]4[-]第2棒左外野手 胡金龍 : 二壘方向滾地球守備員接球失誤，一三壘有人");
		result.Add("[ffff00]5[-]第3棒一壘手 林益全 : 二壘方向滾地球遭到刺殺，三出局");
		result.Add("中信兄弟 (1) : (0) 義大犀牛");
		result.Add("4上");
		result.Add("[ffff00]1[-]第5棒指定打擊 許基宏 : 遭到三振，一出局");
		result.Add("[ffff00]2[-]第6棒三壘手 黃仕豪 : 右外野方向飛球遭到接殺，兩出局");
		result.Add("[ffff00]3[-]第7棒捕手 黃鈞聲 : 中間方向平飛安打上一壘");
		result.Add("[ffff00]4[-]第8棒代打 林威助 : 遭到三振，三出局");
		result.Add("中信兄弟 (1) : (0) 義大犀牛");
		result.Add("4下");
		result.Add("中信兄弟隊 更換二壘手為 陳江和");
		result.Add("[ffff00]1[-]第4棒中堅手 高國輝 : 遭到三振，一出局");
		result.Add("[ffff00]2[-]第5棒指定打擊 鄭達鴻 : 獲得四壞球保送上一壘 隨後成功盜上二壘");
		result.Add("[ffff00]3[-]第6棒捕手 方克偉 : 遭到三振，兩出局");
		result.Add("[ffff00]4[-]第7棒三壘手 鄭兆行 : 左外野方向界外飛球遭到接殺，三出局");
		result.Add("中信兄弟 (1) : (0) 義大犀牛");
		result.Add("5上");
		result.Add("[ffff00]1[-]第9棒游擊手 王勝偉 : 游擊方向滾地球形成內野安打，一壘有人");
		result.Add("[ffff00]2[-]第1棒右外野手 張正偉 : 成功犧牲觸擊護送跑者上二壘，一出局");
		result.Add("[ffff00]3[-]第2棒中堅手 張志豪 : 右外野兩分全壘打");
		// Here a score line sits in the middle of a half-inning, right after the at-bat that
		// changed it. The same score is then repeated at the half-inning's end.
		result.Add("中信兄弟 (3) : (0) 義大犀牛");
		result.Add("[ffff00]4[-]第3棒左外野手 周思齊 : 二壘方向滾地球遭到刺殺，兩出局");
		result.Add("[ffff00]5[-]第4棒一壘手 彭政閔 : 三游間穿越安打上一壘，隨後成功盜上壘");
		result.Add("[ffff00]6[-]第5棒指定打擊 許基宏 : 遭到三振，三出局");
		result.Add("中信兄弟 (3) : (0) 義大犀牛");
		result.Add("5下");
		result.Add("[ffff00]1[-]第8棒二壘手 藍少白 : 遭到三振，一出局");
		result.Add("[ffff00]2[-]第9棒游擊手 林瑋恩 : 中外野方向飛球遭到接殺，兩出局");
		result.Add("[ffff00]3[-]第1棒右外野手 張建銘 : 二壘方向滾地球遭到刺殺，三出局");
		result.Add("中信兄弟 (3) : (0) 義大犀牛");
		result.Add("6上");
		result.Add("[ffff00]1[-]第6棒三壘手 黃仕豪 :游擊方向平飛球遭到接殺，一出局");
		result.Add("[ffff00]2[-]第7棒捕手 黃鈞聲 : 右外野方向飛球遭到接殺，兩出局");
		result.Add("[ffff00]3[-]第8棒二壘手 陳江和 : 中間方向穿越安打上一壘");
		result.Add("[ffff00]4[-]第9棒游擊手 王勝偉 : 一二壘間穿越安打，一二壘有人");
		result.Add("[ffff00]5[-]第1棒右外野手 張正偉 : 右外野方向飛球遭到接殺，三出局");
		result.Add("中信兄弟 (3) : (0) 義大犀牛");
		result.Add("6下");
		result.Add("[ffff00]1[-]第2棒左外野手 胡金龍 : 右外野方向安打上一壘");
		result.Add("[ffff00]2[-]第3棒一壘手 林益全 : 游擊方向滾地球傳二壘封殺跑者，一出局，打者靠野手選擇上一壘");
		result.Add("[ffff00]3[-]第4棒中堅手 高國輝 : 右外野方向飛球遭到接殺，兩出局");
		result.Add("[ffff00]4[-]第5棒指定打擊 鄭達鴻 : 遭到三振，三出局");
		result.Add("中信兄弟 (3) : (0) 義大犀牛");
		result.Add("7上");
		result.Add("義大犀牛 更換投手為 林羿豪");
		result.Add("[ffff00]1[-]第2棒中堅手 張志豪 : 一壘方向滾地球遭到刺殺，一出局");
		result.Add("[ffff00]2[-]第3棒左外野手 周思齊 : 二壘方向反彈球遭到刺殺，兩出局");
		result.Add("[ffff00]3[-]第4棒一壘手 彭政閔 : 三壘方向滾地球形成內野安打，上一壘，隨後靠盜壘上二壘");
		result.Add("[ffff00]4[-]第5棒指定打擊 許基宏 : 遭到三振，三出局");
		result.Add("中信兄弟 (3) : (0) 義大犀牛");
		result.Add("7下");
		result.Add("[ffff00]1[-]第6棒捕手 方克偉 : 左外野方向飛球遭到接殺，一出局");
		result.Add("[ffff00]2[-]第7棒代打吳宗峻 : 內野上方飛球遭到接殺，兩出局");
		result.Add("[ffff00]3[-]第8棒二壘手 藍少白 : 右外野方向安打上一壘");
		result.Add("[ffff00]4[-]第9棒代打張詠漢 : 一壘旁界外飛球遭到接殺");
		result.Add("中信兄弟 (3) : (0) 義大犀牛");
		result.Add("8上");
		// One notice line can list a pitcher change and several fielder changes together.
		result.Add("義大犀牛 更換投手為 羅嘉仁 三壘手陳凱倫 游擊手藍少白 二壘手 林威廷");
		result.Add("[ffff00]1[-]第6棒三壘手 黃仕豪 : 中右外野方向飛球遭到接殺，一出局");
		result.Add("[ffff00]2[-]第7棒捕手 黃鈞聲 : 二壘方向滾地球遭到刺殺，兩出局");
		result.Add("[ffff00]3[-]第8棒二壘手 陳江和 : 投手前反彈球遭到刺殺，三出局");
		result.Add("中信兄弟 (3) : (0) 義大犀牛");
		// Two score lines in a row, the second with a different number, so consumers cannot assume
		// one score line per half-inning.
		result.Add("中信兄弟 (3) : (1) 義大犀牛");
		result.Add("8下");
		result.Add("中信兄弟隊 更換投手為 桑契斯");
		result.Add("[ffff00]1[-]第1棒右外野手 張建銘 : 內野軟弱滾地球形成安打上一壘");
		// Untagged event lines can also appear between at-bats, and these carry no at-bat count.
		result.Add("投手暴投 跑者上二壘");
		result.Add("[ffff00]2[-]第2棒左外野手 胡金龍 : 一壘方向滾地球形成接球失誤(10/5記錄更正為一壘安打)，一三壘有人");
		result.Add("[ffff00]3[-]第3棒一壘手 林益全 : 一壘滾地球傳二壘暴傳，三壘跑者得分，一二壘有人");
		result.Add("中信兄弟 (3) : (1) 義大犀牛");
		result.Add("中信兄弟隊 更換投手為 陳鴻文");
		result.Add("[ffff00]4[-]第4棒中堅手 高國輝 : 三壘界外區飛球遭到接殺，一出局");
		result.Add("[ffff00]5[-]第5棒指定打擊 鄭達鴻 : 遭到三振，兩出局");
		result.Add("[ffff00]6[-]第6棒捕手 方克偉 : 中右外野方向飛球遭到接殺，三出局");
		// The half-inning before this marker ends on an at-bat line with no score line after it.
		result.Add("9上");
		result.Add("義大犀牛 更換投手為 路易士");
		result.Add("[ffff00]1[-]第9棒游擊手 王勝偉 : 內野滾地球無人補位形成內野安打上一壘");
		result.Add("[ffff00]2[-]第1棒右外野手 張正偉 : 左外野方向安打，一二壘有人");
		result.Add("[ffff00]3[-]第2棒中堅手 張志豪 : 遭到三振，一出局");
		result.Add("二壘跑者成功盜上三壘");
		result.Add("[ffff00]4[-]第3棒左外野手 周思齊 : 游擊方向反彈球傳二壘封殺跑者，再傳一壘刺殺打者形成雙殺，三出局");
		result.Add("中信兄弟 (3) : (1) 義大犀牛");
		result.Add("9下");
		result.Add("[ffff00]1[-]第7棒二壘手 陳凱倫 : 左外野方向德州安打上一壘");
		result.Add("[ffff00]2[-]第8棒游擊手 藍少白 : 遭到三振，一出局");
		result.Add("[ffff00]3[-]第9棒二壘手 林威廷 : 遭到三振，兩出局");
		result.Add("[ffff00]4[-]第1棒右外野手 張建銘 : 內野飛球遭到接殺，三出局");
		// The list ends on a score line, the final 3 : 1.
		result.Add("中信兄弟 (3) : (1) 義大犀牛");

		return result;
	}

	/// <summary>
	/// Returns 11 entries: an empty string at index 0, then a line for each remaining second from
	/// 10 down to 1. For index i from 1 to 10, the entry holds 11 - i seconds; for example, index 1
	/// is 10 seconds and index 10 is 1 second.
	/// </summary>
	public static List<string> WaitingLog()
	{
		List<string> result = new List<string>();

		result.Add(string.Empty);
		result.Add("休息10秒");
		result.Add("休息9秒");
		result.Add("休息8秒");
		result.Add("休息7秒");
		result.Add("休息6秒");
		result.Add("休息5秒");
		result.Add("休息4秒");
		result.Add("休息3秒");
		result.Add("休息2秒");
		result.Add("休息1秒");

		return result;
	}

	/// <summary>
	/// Each PlayerVOExt here gets one JSON object as a single string built by concatenation. The
	/// keys come in pairs, such as a current stat and its cap: PowerValue 120 against PowerMax 460,
	/// SkillValue 115 against SkillMax 437. Codes such as Group, Talent, State, BatHand and
	/// ThrowHand are two-digit zero-padded strings, while counts and prices are bare numbers.
	/// </summary>
	public static PlayerVOExt testPVO1 = new PlayerVOExt(
		"{" +
		"\"PowerBuffMax\":15," +
		"\"SpiritMax\":609," +
		"\"AgileBuffMax\":15," +
		"\"SeekBuzz\":\"中國歷史上總體評價極其負面的人物之一，董卓\"," +
		"\"SkillBuffMax\":15," +
		"\"PowerValue\":120," +
		"\"PowerMax\":460," +
		"\"BuildTime\":1423444702370," +
		"\"Group\":\"03\"," +
		"\"SkillTypes\":[\"SF007\"]," +
		"\"PlayerName\":\"貂蟬\"," +
		"\"BatHand\":\"02\"," +
		"\"TeamID\":\"54c74111e4b0defd03fd306d\"," +
		"\"SkillMax\":437," +
		"\"AvailableSkillTypes\":[\"SF007\"]," +
		"\"AgileValue\":256," +
		"\"PlayerQuality\":\"03\"," +
		"\"Talent\":\"03\"," +
		"\"NextLevelSpirit\":161," +
		"\"NextLevelSilver\":8000," +
		"\"PositionType\":\"02\"," +
		"\"SkillValue\":115," +
		"\"NextLevelGrowthPoint\":20," +
		"\"NextLevelPower\":121," +
		"\"NextLevelAgile\":258," +
		"\"TemplateCode\":\"P601\"," +
		"\"ContractTime\":1424654302370," +
		"\"NextLevelSkill\":115," +
		"\"SpiritValue\":159," +
		"\"State\":\"00\"," +
		"\"PlayerCode\":\"F6013\"," +
		"\"Star\":3," +
		"\"AgileMax\":977," +
		"\"ExperienceMax\":80," +
		"\"SpiritBuffMax\":15," +
		"\"Level\":1," +
		"\"AttachType\":\"01\"," +
		"\"BuffSilver\":1000," +
		"\"SellPrice\":307," +
		"\"PlayerID\":\"54d80adee4b0defd03fd85bf\"," +
		"\"Icon\":\"f601\"," +
		"\"ThrowHand\":\"01\"" +
		"}");

	/// <summary>
	/// Unlike the first object, this one also carries NextTalent, NextTalentChipCount and the
	/// NextTalent stat and silver keys. The PlayerVOExt constructor therefore receives objects both
	/// with and without them. SkillTypes lists two codes here while AvailableSkillTypes lists only
	/// the first.
	/// </summary>
	public static PlayerVOExt testPVO2 = new PlayerVOExt(
		"{" +
		"\"PowerBuffMax\":10," +
		"\"SpiritMax\":1976," +
		"\"NextTalent\":\"01\"," +
		"\"NextTalentChipCount\":10," +
		"\"SeekBuzz\":\"你聽過關公嗎？\"," +
		"\"SkillBuffMax\":10," +
		"\"Group\":\"00\"," +
		"\"NextTalentSpirit\":649," +
		"\"TeamID\":\"54c74111e4b0defd03fd306d\"," +
		"\"NextLevelSpirit\":646," +
		"\"NextLevelSilver\":8000," +
		"\"PositionType\":\"02\"," +
		"\"NextTalentSkill\":837," +
		"\"SkillValue\":798," +
		"\"NextLevelGrowthPoint\":20," +
		"\"NextLevelAgile\":661," +
		"\"TemplateCode\":\"P002\"," +
		"\"AgileMax\":2023," +
		"\"SpiritBuffMax\":10," +
		"\"AttachType\":\"01\"," +
		"\"SellPrice\":119," +
		"\"AgileBuffMax\":10," +
		"\"NextTalentPower\":760," +
		"\"PowerValue\":724," +
		"\"PowerMax\":2310," +
		"\"PlayerName\":\"張遼\"," +
		"\"SkillTypes\":[" +
		"\"SF008\"," +
		"\"SF002\"" +
		"]," +
		"\"BuildTime\":1422345593861," +
		"\"BatHand\":\"02\"," +
		"\"SkillMax\":2547," +
		"\"AgileValue\":634," +
		"\"AvailableSkillTypes\":[" +
		"\"SF008\"" +
		"]," +
		"\"PlayerQuality\":\"06\"," +
		"\"NextTalentAgile\":665," +
		"\"Talent\":\"00\"," +
		"\"NextTalentSilver\":10000," +
		"\"NextLevelPower\":755," +
		"\"ContractTime\":1423555187150," +
		"\"NextLevelSkill\":833," +
		"\"SpiritValue\":619," +
		"\"State\":\"00\"," +
		"\"PlayerCode\":\"F0024\"," +
		"\"Star\":3," +
		"\"ExperienceMax\":80," +
		"\"Level\":1," +
		"\"BuffSilver\":1000," +
		"\"PlayerID\":\"54c74573e4b0defd03fd32da\"," +
		"\"Icon\":\"f0024\"," +
		"\"ThrowHand\":\"02\"" +
		"}");

	/// <summary>
	/// The same key set as the previous object, again with two SkillTypes and one of them in
	/// AvailableSkillTypes. Keys appear in a different order than in the first object, which makes
	/// no difference to a JSON object.
	/// </summary>
	public static PlayerVOExt testPVO3 = new PlayerVOExt(
		"{" +
		"\"PowerBuffMax\":10," +
		"\"SpiritMax\":2092," +
		"\"NextTalent\":\"01\"," +
		"\"NextTalentChipCount\":10," +
		"\"SeekBuzz\":\"三國第一戰神是誰？\"," +
		"\"SkillBuffMax\":10," +
		"\"Group\":\"01\"," +
		"\"NextTalentSpirit\":661," +
		"\"TeamID\":\"54c74111e4b0defd03fd306d\"," +
		"\"NextLevelSpirit\":659," +
		"\"NextLevelSilver\":8000," +
		"\"PositionType\":\"02\"," +
		"\"NextTalentSkill\":851," +
		"\"SkillValue\":811," +
		"\"NextLevelGrowthPoint\":20," +
		"\"NextLevelAgile\":647," +
		"\"TemplateCode\":\"P202\"," +
		"\"AgileMax\":2056," +
		"\"SpiritBuffMax\":10," +
		"\"AttachType\":\"01\"," +
		"\"SellPrice\":976," +
		"\"AgileBuffMax\":10," +
		"\"NextTalentPower\":632," +
		"\"PowerValue\":602," +
		"\"PowerMax\":1999," +
		"\"PlayerName\":\"關羽\"," +
		"\"SkillTypes\":[\"SF007\",\"SF006\"]," +
		"\"BuildTime\":1422346164534," +
		"\"BatHand\":\"02\"," +
		"\"SkillMax\":2692," +
		"\"AgileValue\":619," +
		"\"AvailableSkillTypes\":[\"SF007\"]," +
		"\"PlayerQuality\":\"06\"," +
		"\"NextTalentAgile\":649," +
		"\"Talent\":\"00\"," +
		"\"NextTalentSilver\":10000," +
		"\"NextLevelPower\":630," +
		"\"ContractTime\":1423555764534," +
		"\"NextLevelSkill\":848," +
		"\"SpiritValue\":630," +
		"\"State\":\"00\"," +
		"\"PlayerCode\":\"F2024\"," +
		"\"Star\":3," +
		"\"ExperienceMax\":80," +
		"\"Level\":1," +
		"\"BuffSilver\":1000," +
		"\"PlayerID\":\"54c747b4e4b0defd03fd3464\"," +
		"\"Icon\":\"f2024\"," +
		"\"ThrowHand\":\"02\"" +
		"}");

	/// <summary>
	/// This object and the two after it have PositionType "01" and skill codes beginning with SP.
	/// The first three have PositionType "02" and skill codes beginning with SF. All six share the
	/// same TeamID.
	/// </summary>
	public static PlayerVOExt testPVO4 = new PlayerVOExt(
		"{" +
		"\"PowerBuffMax\":5," +
		"\"SpiritMax\":1071," +
		"\"AgileBuffMax\":5," +
		"\"SeekBuzz\":\"威震逍遙津\"," +
		"\"SkillBuffMax\":5," +
		"\"PowerValue\":288," +
		"\"PowerMax\":892," +
		"\"BuildTime\":1423446497404," +
		"\"Group\":\"00\"," +
		"\"SkillTypes\":[\"SP001\"]," +
		"\"PlayerName\":\"郭淮\"," +
		"\"BatHand\":\"01\"," +
		"\"TeamID\":\"54c74111e4b0defd03fd306d\"," +
		"\"SkillMax\":1364," +
		"\"AvailableSkillTypes\":[\"SP001\"]," +
		"\"AgileValue\":334," +
		"\"PlayerQuality\":\"04\"," +
		"\"Talent\":\"01\"," +
		"\"NextLevelSpirit\":349," +
		"\"NextLevelSilver\":8000," +
		"\"PositionType\":\"01\"," +
		"\"SkillValue\":442," +
		"\"NextLevelGrowthPoint\":20," +
		"\"NextLevelPower\":290," +
		"\"NextLevelAgile\":336," +
		"\"TemplateCode\":\"P107\"," +
		"\"ContractTime\":1424656097404," +
		"\"NextLevelSkill\":444," +
		"\"SpiritValue\":347," +
		"\"State\":\"00\"," +
		"\"PlayerCode\":\"P1073\"," +
		"\"Star\":3," +
		"\"AgileMax\":1034," +
		"\"ExperienceMax\":80," +
		"\"SpiritBuffMax\":5," +
		"\"Level\":1," +
		"\"AttachType\":\"01\"," +
		"\"BuffSilver\":1000," +
		"\"SellPrice\":268," +
		"\"PlayerID\":\"54d811e1e4b0defd03fd8697\"," +
		"\"Icon\":\"p1073\"," +
		"\"ThrowHand\":\"02\"" +
		"}");

	/// <summary>
	/// BuildTime and ContractTime here equal those of the first object, while the other fields
	/// differ.
	/// </summary>
	public static PlayerVOExt testPVO5 = new PlayerVOExt(
		"{" +
		"\"PowerBuffMax\":20," +
		"\"SpiritMax\":449," +
		"\"AgileBuffMax\":20," +
		"\"SeekBuzz\":\"劉備夫人\"," +
		"\"SkillBuffMax\":20," +
		"\"PowerValue\":314," +
		"\"PowerMax\":1048," +
		"\"BuildTime\":1423444702370," +
		"\"Group\":\"00\"," +
		"\"SkillTypes\":[\"SP008\"]," +
		"\"PlayerName\":\"甄姬\"," +
		"\"BatHand\":\"01\"," +
		"\"TeamID\":\"54c74111e4b0defd03fd306d\"," +
		"\"SkillMax\":1198," +
		"\"AvailableSkillTypes\":[\"SP008\"]," +
		"\"AgileValue\":268," +
		"\"PlayerQuality\":\"03\"," +
		"\"Talent\":\"07\"," +
		"\"NextLevelSpirit\":135," +
		"\"NextLevelSilver\":8000," +
		"\"PositionType\":\"01\"," +
		"\"SkillValue\":359," +
		"\"NextLevelGrowthPoint\":20," +
		"\"NextLevelPower\":316," +
		"\"NextLevelAgile\":270," +
		"\"TemplateCode\":\"P108\"," +
		"\"ContractTime\":1424654302370," +
		"\"NextLevelSkill\":361," +
		"\"SpiritValue\":135," +
		"\"State\":\"00\"," +
		"\"PlayerCode\":\"P1083\"," +
		"\"Star\":3," +
		"\"AgileMax\":899," +
		"\"ExperienceMax\":80," +
		"\"SpiritBuffMax\":20," +
		"\"Level\":1," +
		"\"AttachType\":\"01\"," +
		"\"BuffSilver\":1000," +
		"\"SellPrice\":706," +
		"\"PlayerID\":\"54d80adee4b0defd03fd85be\"," +
		"\"Icon\":\"p1083\"," +
		"\"ThrowHand\":\"01\"" +
		"}");

	/// <summary>
	/// The BuffMax values of 20 match the previous object. They are higher than the 15, 10 and 5
	/// used elsewhere.
	/// </summary>
	public static PlayerVOExt testPVO6 = new PlayerVOExt(
		"{" +
		"\"PowerBuffMax\":20," +
		"\"SpiritMax\":1156," +
		"\"AgileBuffMax\":20," +
		"\"SeekBuzz\":\"我在找夏侯惇，你有看到嗎？\"," +
		"\"SkillBuffMax\":20," +
		"\"PowerValue\":336," +
		"\"PowerMax\":1125," +
		"\"BuildTime\":1423446426094," +
		"\"Group\":\"01\"," +
		"\"SkillTypes\":[\"SP012\"]," +
		"\"PlayerName\":\"法正\"," +
		"\"BatHand\":\"02\"," +
		"\"TeamID\":\"54c74111e4b0defd03fd306d\"," +
		"\"SkillMax\":1375," +
		"\"AvailableSkillTypes\":[\"SP012\"]," +
		"\"AgileValue\":346," +
		"\"PlayerQuality\":\"04\"," +
		"\"Talent\":\"05\"," +
		"\"NextLevelSpirit\":354," +
		"\"NextLevelSilver\":8000," +
		"\"PositionType\":\"01\"," +
		"\"SkillValue\":411," +
		"\"NextLevelGrowthPoint\":20," +
		"\"NextLevelPower\":344," +
		"\"NextLevelAgile\":354," +
		"\"TemplateCode\":\"P305\"," +
		"\"ContractTime\":1424656026094," +
		"\"NextLevelSkill\":420," +
		"\"SpiritValue\":346," +
		"\"State\":\"00\"," +
		"\"PlayerCode\":\"P3053\"," +
		"\"Star\":3," +
		"\"AgileMax\":1156," +
		"\"ExperienceMax\":80," +
		"\"SpiritBuffMax\":20," +
		"\"Level\":1," +
		"\"AttachType\":\"01\"," +
		"\"BuffSilver\":1000," +
		"\"SellPrice\":721," +
		"\"PlayerID\":\"54d8119ae4b0defd03fd8687\"," +
		"\"Icon\":\"p3053\"," +
		"\"ThrowHand\":\"02\"" +
		"}");

	/// <summary>
	/// Returns a new list each call holding the first three shared objects, the ones with
	/// PositionType "02", in field order.
	/// </summary>
	public static List<PlayerVOExt> NewAccountFielderList()
	{
		List<PlayerVOExt> result = new List<PlayerVOExt>();

		result.Add(testPVO1);
		result.Add(testPVO2);
		result.Add(testPVO3);

		return result;
	}

	/// <summary>
	/// Returns a new list each call holding the last three shared objects, the ones with
	/// PositionType "01", in field order.
	/// </summary>
	public static List<PlayerVOExt> NewAccountPitcherList()
	{
		List<PlayerVOExt> result = new List<PlayerVOExt>();

		result.Add(testPVO4);
		result.Add(testPVO5);
		result.Add(testPVO6);

		return result;
	}
}

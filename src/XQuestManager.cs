/*
 * Caches the player's regular quests, elite quests and team tasks from server replies, and tracks
 * which quest is being played. Start attaches a handler to each endpoint's request. The public
 * Request methods only send requests; the handlers parse each JSON reply into a response object
 * and merge it into the caches. Each cache pairs a list with a dictionary from code to list
 * position, so a code keeps its slot across replies and its entry is updated in place. Play
 * requests park the requested code in a pending field, and a successful reply copies it into the
 * current code.
 */
using UnityEngine;
using System.Collections.Generic;
using Galtevio.Utils;
using ServerUtils.VO;

public class XQuestManager : MonoBehaviour
{
    /// <summary>
    /// Quest wrappers in order of first appearance. A code's position in this list is the value
    /// stored for it in index.
    /// </summary>
    List<QuestVOExt> AllQuests = new List<QuestVOExt>();
    /// <summary>
    /// Maps a quest code to its slot in AllQuests. Entries are only ever added, so a slot stays
    /// stable for the life of this component.
    /// </summary>
    Dictionary<string, int> index = new Dictionary<string, int>();
    /// <summary>
    /// Set when a merged quest reports the playing state, or when a play or boss request succeeds.
    /// </summary>
    public string PlayQuestCode = string.Empty;
    public string PlayQuestCodeMax = string.Empty;
    /// <summary>
    /// Holds the code sent with the last play request until its reply arrives. Boss requests
    /// write here too, so overlapping requests leave only the last code; elite requests write
    /// PlayEliteQuestCode_temp.
    /// </summary>
    string PlayQuestCode_temp = string.Empty;
    public BaseTeamRespVO PlayBossResult;

    /// <summary>
    /// Elite counterpart of AllQuests, filled only by RequestEliteQuestReply.
    /// </summary>
    List<QuestVOExt> AllEliteQuests = new List<QuestVOExt>();
    /// <summary>
    /// Maps an elite quest code to its slot in AllEliteQuests, using the same append-only scheme as
    /// index.
    /// </summary>
    Dictionary<string, int> elite_index = new Dictionary<string, int>();
    /// <summary>
    /// Set from elite list replies or successful play-elite replies. Regular quest and boss replies
    /// never touch it.
    /// </summary>
    public string PlayEliteQuestCode = string.Empty;
    public string PlayEliteQuestCodeMax = string.Empty;
    /// <summary>
    /// Pending code from RequestPlayElite, committed to PlayEliteQuestCode by PlayEliteReply.
    /// </summary>
    string PlayEliteQuestCode_temp = string.Empty;
    public BaseTeamRespVO PlayEliteResult;

    List<TeamTaskVOExt> AllTasks = new List<TeamTaskVOExt>();
    /// <summary>
    /// Maps a task code to its slot in AllTasks. Both the task list reply and the task reward reply
    /// add entries.
    /// </summary>
    Dictionary<string, int> TaskIndex = new Dictionary<string, int>();

    /// <summary>
    /// 领取任务奖励时得到的新物品
    /// </summary>
    public List<ItemVOExt> taskReward_Itemlist = new List<ItemVOExt>();
    /// <summary>
    /// Like the item list, this list and the player list hold only the latest reward reply's
    /// entries. Each is replaced only when that reply carries the matching array.
    /// </summary>
    public List<PlayerDebrisVOExt> taskReward_PlayerDebrislist = new List<PlayerDebrisVOExt>();
    public List<PlayerVOExt> taskReward_Playerlist = new List<PlayerVOExt>();

    void Start()
    {
        // The caches are filled by these handlers, not by the callbacks that callers pass to send.
        XMain.instance.netMgr.GetRequest("api/questlist").AddPrevDel(QuestListReply);
        XMain.instance.netMgr.GetRequest("api/elitelist").AddPrevDel(RequestEliteQuestReply);
        XMain.instance.netMgr.GetRequest("api/task").AddPrevDel(TaskListReply);

        XMain.instance.netMgr.GetRequest("api/playboss").AddPrevDel(PlayBossReply);
        XMain.instance.netMgr.GetRequest("api/playelite").AddPrevDel(PlayEliteReply);
        XMain.instance.netMgr.GetRequest("api/playquest").AddPrevDel(PlayQuestReply);
        XMain.instance.netMgr.GetRequest("api/taskreward").AddPrevDel(GetTaskRewardReply);

        // Game settings replies can also carry a quest list, which is merged the same way as a
        // quest list reply.
        XMain.instance.netMgr.GetRequest("api/gameset").AddPrevDel(QuestListener);
    }

    void QuestListener(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !string.IsNullOrEmpty(responseText))
        {
            GameSetRespVO vo = new GameSetRespVO();
            vo.FromJSON(responseText);
            if (vo.QuestList != null)
			{
				_AddQuestList(vo.QuestList);
			}
        }
    }

    public QuestVOExt GetQuest(string ID)
    {
        // An unknown code returns null instead of throwing KeyNotFoundException.
        if(index.ContainsKey(ID) && index[ID] < AllQuests.Count)
        {
            return AllQuests[index[ID]];
        }
        else
        {
            return null;
        }
    }

    public QuestVOExt GetEliteQuest(string ID)
    {
        if (elite_index.ContainsKey(ID) && elite_index[ID] < AllEliteQuests.Count)
        {
            return AllEliteQuests[elite_index[ID]];
        }
        else
        {
            return null;
        }
    }

    public List<QuestVOExt> GetCurrentQuestList()
    {
        // Builds a new list, so callers can reorder it without touching the cache, though the
        // quest objects themselves are shared.
        List<QuestVOExt> list = new List<QuestVOExt>();
        for (int i = 0; i < AllQuests.Count; i++)
        {
			list.Add(AllQuests[i]);
        }
        // Puts the most recently first-seen quest first. For example, if A, B and C arrived in
        // that order, the result is C, B, A.
        list.Reverse();
        return list;
    }

    public List<QuestVOExt> GetCurrentEliteQuestList()
    {
        // Unlike GetCurrentQuestList, this keeps first-seen order and is not reversed.
        List<QuestVOExt> list = new List<QuestVOExt>();
        for (int i = 0; i < AllEliteQuests.Count; i++)
        {
            list.Add(AllEliteQuests[i]);
        }
        
        return list;
    }

    public void RequestQuestList(HttpStringDelegate callBack)
    {
        XMain.instance.netMgr.GetRequest("api/questlist").send(null, callBack);
    }
	
	void _AddQuestList(List<QuestVO> questlist)
	{
		foreach (QuestVO questvo in questlist)
		{
            // A new code takes the next free slot. With A at 0 and B at 1, a reply of B, C updates
            // slot 1 and gives C slot 2.
            if(!index.ContainsKey(questvo.QuestCode))
            {
                index.Add(questvo.QuestCode, index.Count);
            }
			// The dictionary has just grown by one, so a wrapper is appended for the new slot. For
			// a known code the counts already match and nothing is added.
			if(index.Count > AllQuests.Count)
			{
                AllQuests.Add(new QuestVOExt());
			}
            // The existing wrapper for a code is reused rather than replaced, so objects already
            // returned by GetQuest stay the same instances after a refresh.
            AllQuests[index[questvo.QuestCode]].SetValue(questvo);
			// If several quests in one list are playing, the last one in list order wins. Quests
			// that are not playing leave PlayQuestCode unchanged.
			if(questvo.IsStatePlaying())
			{
				PlayQuestCode = questvo.QuestCode;
			}
		}
	}

    void QuestListReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !string.IsNullOrEmpty(responseText))
        {
            QuestListRespVO vo = new QuestListRespVO();
            vo.FromJSON(responseText);
			
			_AddQuestList(vo.QuestList);
        }
    }

    public void RequestEliteQuest(HttpStringDelegate callBack)
    {
        XMain.instance.netMgr.GetRequest("api/elitelist").send(null, callBack);
    }

    void RequestEliteQuestReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !string.IsNullOrEmpty(responseText))
        {
            QuestListRespVO vo = new QuestListRespVO();
            vo.FromJSON(responseText);

            // A missing or empty list returns early and keeps the existing elite cache as it is.
            if (vo.QuestList == null || vo.QuestList.Count == 0) return;

            foreach (QuestVO questvo in vo.QuestList)
            {
                if (!elite_index.ContainsKey(questvo.QuestCode))
                {
                    elite_index.Add(questvo.QuestCode, elite_index.Count);
                }
                if (elite_index.Count > AllEliteQuests.Count)
                {
                    AllEliteQuests.Add(new QuestVOExt());
                }
                AllEliteQuests[elite_index[questvo.QuestCode]].SetValue(questvo);
                if (questvo.IsStatePlaying())
                {
                    PlayEliteQuestCode = questvo.QuestCode;
                }
            }
        }
    }

    public void RequestPlayQuest(string questID, HttpStringDelegate callBack)
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("questcode", questID);
        XMain.instance.netMgr.GetRequest("api/playquest").send(dict, callBack);
        // The pending code is stored after send, so it holds whatever the latest play or boss
        // request set.
        PlayQuestCode_temp = questID;
    }

    void PlayQuestReply(bool isSuccess, string responseText, string errorText)
    {
        // Only the success flag is checked, so an empty body still commits the pending code.
        if (isSuccess)
        {
            PlayQuestCode = PlayQuestCode_temp;
        }
    }

    public void RequestPlayBoss(string questID, HttpStringDelegate callBack)
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("questcode", questID);
        XMain.instance.netMgr.GetRequest("api/playboss").send(dict, callBack);
        PlayQuestCode_temp = questID;
    }
    private void PlayBossReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !string.IsNullOrEmpty(responseText))
        {
            PlayBossRespVO vo = new PlayBossRespVO();
            vo.FromJSON(responseText);
            // A boss reply commits to PlayQuestCode; elite replies commit to PlayEliteQuestCode.
            PlayQuestCode = PlayQuestCode_temp;
            // The parsed reply is kept here for callers to read once the request completes.
            PlayBossResult = vo;
        }
    }

    public void RequestPlayElite(string questID, HttpStringDelegate callBack)
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("questcode", questID);
        XMain.instance.netMgr.GetRequest("api/playelite").send(dict, callBack);
        // This pending field is separate from the regular one, so an elite request does not
        // overwrite a pending quest or boss code.
        PlayEliteQuestCode_temp = questID;
    }
    private void PlayEliteReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !string.IsNullOrEmpty(responseText))
        {
            PlayEliteRespVO vo = new PlayEliteRespVO();
            vo.FromJSON(responseText);
            PlayEliteQuestCode = PlayEliteQuestCode_temp;
            PlayEliteResult = vo;
        }
    }


    /// <summary>
    /// Returns a copy of the list, with each TeamTaskVOExt typed as TeamTaskVO.
    /// </summary>
    public List<TeamTaskVO> GetTaskList()
    {
        List<TeamTaskVO> list = new List<TeamTaskVO>();
        for(int i=0; i<AllTasks.Count; i++)
        {
            list.Add(AllTasks[i]);
        }
        return list;
    }

    void TaskListReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess)
        {
            TaskRespVO vo = new TaskRespVO();
            vo.FromJSON(responseText);
            if(vo.TaskList != null)
            {
                foreach (TeamTaskVO taskvo in vo.TaskList)
                {
                    if(!TaskIndex.ContainsKey(taskvo.TaskCode))
                    {
                        TaskIndex.Add(taskvo.TaskCode, TaskIndex.Count);
                    }
                    if(TaskIndex.Count > AllTasks.Count)
                    {
                        AllTasks.Add(new TeamTaskVOExt());
                    }
                    // Uses the same slot scheme as the quest caches: a known task code updates its
                    // existing wrapper in place.
                    AllTasks[TaskIndex[taskvo.TaskCode]].SetValue(taskvo);
                }
            }
        }
    }
    public void RequestTaskList(HttpStringDelegate callBack)
    {
        XMain.instance.netMgr.GetRequest("api/task").send(null, callBack);
    }

    

    public void GetTaskReward(string taskCode, HttpStringDelegate callBack)
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("taskcode", taskCode);
        XMain.instance.netMgr.GetRequest("api/taskreward").send(dict, callBack);
    }

    void GetTaskRewardReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !string.IsNullOrEmpty(responseText))
        {
            TaskRewardRespVO vo = new TaskRewardRespVO();
            vo.FromJSON(responseText);

            // Each reward list is cleared and refilled only when its array is present. A reply
            // without items keeps the previous item list.
            if (vo.Item != null)
            {
                taskReward_Itemlist.Clear();
                foreach (var voItem in vo.Item)
                {
                    var item = new ItemVOExt();
                    item.SetValue(voItem);
                    taskReward_Itemlist.Add(item);
                }
            }

            if (vo.PlayerDebris != null)
            {
                taskReward_PlayerDebrislist.Clear();
                foreach (var voPlayerDebris in vo.PlayerDebris)
                {
                    var playerDebris = new PlayerDebrisVOExt();
                    playerDebris.SetValue(voPlayerDebris);
                    taskReward_PlayerDebrislist.Add(playerDebris);
                }
            }
            if (vo.PlayerVoList != null)
            {
                taskReward_Playerlist.Clear();
                foreach (var voPlayer in vo.PlayerVoList)
                {
                    var player = new PlayerVOExt();
                    player.SetValue(voPlayer);
                    taskReward_Playerlist.Add(player);
                }
            }

            //==========任务处理==========
            if (vo.TaskList != null)
            {
                // Task entries returned with the reward are merged exactly as in TaskListReply, so
                // the task cache updates without a separate api/task request.
                foreach (TeamTaskVO taskvo in vo.TaskList)
                {
                    if (!TaskIndex.ContainsKey(taskvo.TaskCode))
                    {
                        TaskIndex.Add(taskvo.TaskCode, TaskIndex.Count);
                    }
                    if (TaskIndex.Count > AllTasks.Count)
                    {
                        AllTasks.Add(new TeamTaskVOExt());
                    }
                    AllTasks[TaskIndex[taskvo.TaskCode]].SetValue(taskvo);
                }
            }
        }
    }
}

/*
 * Keeps a client-side cache of mailbox entries keyed by mail ID and keeps it in step with three
 * server calls: mailbox query, delete and gift receipt. On Start it hooks a reply handler in front
 * of each request's callbacks, so the cache is already updated when the caller's own callback
 * runs. The read state of each mail is saved in PlayerPrefs. The new/old flag used for
 * notification is kept in the shared status object manager. GetMails hands out a filtered,
 * newest-first copy of the cache.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using ServerUtils.VO;

public class XMailManager : MonoBehaviour
{
    /// <summary>
    /// Keyed by MailID. Entries are only added or updated in this class, never removed; deleting or
    /// receiving a gift only changes an entry's State.
    /// </summary>
    private Dictionary<string, MailVOExt> mails = new Dictionary<string, MailVOExt>();

    /// <summary>
    /// Raised at most once per batch of added mails, after the whole batch is processed, and only
    /// when IsNewMail finds a new mail.
    /// </summary>
    public System.Action OnNewMail;

    /// <summary>
    /// Stored in PlayerPrefs as its int value (NEW is 0, OLD is 1), so reordering the members
    /// changes how saved records are read back.
    /// </summary>
    public enum MailState
    {
        NEW,
        OLD
    };

    /// <summary>
    /// Builds a fresh list on each call and keeps only entries whose IsStateValid returns true, so
    /// callers may change the list without touching the cache.
    /// </summary>
    public List<MailVOExt> GetMails()
    {
        List<MailVOExt> result = new List<MailVOExt>();
        foreach (KeyValuePair<string, MailVOExt> item in mails)
        {
            if (item.Value.IsStateValid())
            {
                result.Add(item.Value);
            }
        }
        result.Sort(compareTime);
        return result;
    }

    /// <summary>
    /// Sorts by BuildTime descending. With BuildTime 5 and 3 it returns -1 and puts the 5 first, so
    /// the newest mail leads the list.
    /// </summary>
    private static int compareTime(MailVOExt e1, MailVOExt e2)
    {
        if (e1.BuildTime > e2.BuildTime) return -1;
        if (e1.BuildTime < e2.BuildTime) return 1;
        return 0;
    }

    // Use this for initialization
    void Start()
    {
        // AddPrevDel places these handlers before the one-shot callback given to send, so the
        // cache is updated first. GetRequest throws if these APIs are not registered yet;
        // XNetManager registers them in its Awake.
        XMain.instance.netMgr.GetRequest(XNetManager.API_MAILBOX).AddPrevDel(QueryMailsReply);
        XMain.instance.netMgr.GetRequest(XNetManager.API_DELETEMAIL).AddPrevDel(_DeleteMailsReply);
        XMain.instance.netMgr.GetRequest(XNetManager.API_RECIEVEGIFT).AddPrevDel(RecieveGiftReply);
    }

    void _AddMails(List<MailVO> mailVOs)
    {
        foreach (MailVO mailVO in mailVOs)
        {
            // An existing entry is updated in place rather than replaced, so references that
            // callers already hold see the new values.
            if (!mails.ContainsKey(mailVO.MailID))
            {
                mails.Add(mailVO.MailID, new MailVOExt());
            }
            mails[mailVO.MailID].SetValue(mailVO);
            // Runs after SetValue, so a read state saved on this device is applied last.
            _getMailRecord(mailVO.MailID);

            XMain.instance.stobjMgr.AddMailMisc(mailVO.MailID, StatusObjectManager.ObjectMisc.State.NEW);
        }
        if (IsNewMail() && OnNewMail != null)
            OnNewMail();
    }

	void QueryMailsReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess)
        {
            MailboxRespVO respVO = new MailboxRespVO();
            respVO.FromJSON(responseText);
            if (respVO.Mailbox != null)
                _AddMails(respVO.Mailbox);
        }
    }

    public void QueryMails(Galtevio.Utils.HttpStringDelegate callBack)
    {
        // Sends with no parameters; the reply reaches QueryMailsReply before callBack.
        XMain.instance.netMgr.GetRequest(XNetManager.API_MAILBOX).send(null, callBack);
    }

    void RecieveGiftReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess)
        {
            RecieveGiftRespVO respVO = new RecieveGiftRespVO();
            respVO.FromJSON(responseText);
            if (respVO.Mailbox != null)
            {
                foreach (MailVO mail in respVO.Mailbox)
                {
                    // A MailID the client has not cached is skipped.
                    if (mails.ContainsKey(mail.MailID))
                        mails[mail.MailID].SetValue(mail);
                }
            }
        }
    }

    public void RecieveGift(List<string> ids, Galtevio.Utils.HttpStringDelegate callBack)
    {
        StringBuilder buf = new StringBuilder();
        // An empty list sends nothing and never calls callBack.
        if (ids.Count <= 0)
            return;

        // The cache and the saved read records change here, before any server reply arrives.
        foreach (string id in ids) {
            buf.Append(id + ",");
            if (mails.ContainsKey(id))
            {
                mails[id].State = "00";
                _deleteMailRecord(id);
            }
        }

        string new_id = buf.ToString();

        // Drops the trailing comma: ids "a" and "b" build "a,b," and become "a,b".
        new_id = new_id.Substring(0, new_id.Length - 1);

        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("mailid", new_id);

        XMain.instance.netMgr.GetRequest(XNetManager.API_RECIEVEGIFT).send(param, callBack);
    }

	/// <summary>
	/// Applies the server's copy of each returned mail to the cached entry with the same ID. A
	/// failed call leaves the cache untouched.
	/// </summary>
	void _DeleteMailsReply(bool isSuccess, string responseText, string errorText)
    {
        if (!isSuccess)
            return;
        DeleteMailRespVO respVO = new DeleteMailRespVO();
        respVO.FromJSON(responseText);
        if (respVO.Mailbox != null)
        {
            foreach (MailVO mail in respVO.Mailbox)
            {
                if (mails.ContainsKey(mail.MailID))
                    mails[mail.MailID].SetValue(mail);
            }
        }
        
    }

    /// <summary>
    /// Same steps as RecieveGift, but sent to the delete API with the ids joined by commas under
    /// the "mailid" parameter.
    /// </summary>
    public void DeleteMails(List<string> ids, Galtevio.Utils.HttpStringDelegate callBack)
    {
        StringBuilder buf = new StringBuilder();
        if (ids.Count <= 0)
            return;

        foreach (string id in ids)
        {
            buf.Append(id + ",");
            if (mails.ContainsKey(id))
            {
                mails[id].State = "00";
                _deleteMailRecord(id);
            }
        }

        string new_id = buf.ToString();

        new_id = new_id.Substring(0, new_id.Length - 1);

        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("mailid", new_id);

        XMain.instance.netMgr.GetRequest(XNetManager.API_DELETEMAIL).send(param, callBack);
    }

    /// <summary>
    /// Saves the current ReadState under MailLocalKey; ids not in the cache are ignored.
    /// </summary>
    public void recordMail(string id)
    {
        if(mails.ContainsKey(id))
            PlayerPrefs.SetInt(MailLocalKey(id), (int)mails[id].ReadState);
    }

    private void _getMailRecord(string id)
    {
        if (PlayerPrefs.HasKey(MailLocalKey(id)) && mails.ContainsKey(id))
            mails[id].ReadState = (MailState)PlayerPrefs.GetInt(MailLocalKey(id));
    }

    private void _deleteMailRecord(string id)
    {
        if(PlayerPrefs.HasKey(MailLocalKey(id)))
            PlayerPrefs.DeleteKey(MailLocalKey(id));
    }

    /// <summary>
    /// Prefixes the ID, so ID 42 is stored under "Mail42".
    /// </summary>
    public static string MailLocalKey(string id)
    {
        return "Mail" + id;
    }

    /// <summary>
    /// Asks the status object manager about each cached ID and stops at the first one it reports as
    /// new.
    /// </summary>
    public bool IsNewMail()
    {
        foreach (KeyValuePair<string, MailVOExt> m in mails)
        {
            if (XMain.instance.stobjMgr.IsMailNew(m.Key))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Marks every cached mail OLD in the status object manager; PlayerPrefs read records are left
    /// as they are.
    /// </summary>
    public void SetAllMailDirty()
    {
        foreach (KeyValuePair<string, MailVOExt> m in mails)
        {
            XMain.instance.stobjMgr.AddMailMisc(m.Key, StatusObjectManager.ObjectMisc.State.OLD);
        }
    }
}

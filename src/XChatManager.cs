/*
 * Keeps a local list of public chat messages fed by two server requests. A fetch prepends the
 * returned messages and remembers the first returned message's ID, which is sent back as a
 * "chatid" header on the next fetch. A send posts the text as a "msg" header, and its reply
 * replaces the whole list. Callers go through RequestGetMsg and RequestSendMsg; the handlers that
 * Start attaches to those requests update msgs, and GetChatMsg hands out a reversed copy.
 */
using UnityEngine;
using ServerUtils.VO;
using Galtevio.Utils;
using System.Collections.Generic;

public class XChatManager : MonoBehaviour
{
    public List<ChatVOExt> msgs = new List<ChatVOExt>();

    string lastChatID = string.Empty;


    void Start()
    {
        XMain.instance.netMgr.GetRequest("api/chatroompublic").AddPrevDel(RequestGetMsgReply);
        XMain.instance.netMgr.GetRequest("api/chatpublic").AddPrevDel(RequestSendMsgReply);
    }

    public void RequestGetMsg(HttpStringDelegate callBack)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();

        // lastChatID stays empty until a fetch reply holds at least one message, so the first
        // fetch goes out without a chatid header.
        if (lastChatID != string.Empty)
        {
            headers.Add("chatid", lastChatID);
        }

        XMain.instance.netMgr.GetRequest("api/chatroompublic").send(headers, callBack);
    }

    public List<ChatVOExt> GetChatMsg()
    {
        // reversed is a copy of msgs, so reversing it leaves the stored list in its order.
        List<ChatVOExt> reversed = new List<ChatVOExt>(msgs);
        reversed.Reverse();
        return reversed;
    }

    private void RequestGetMsgReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !string.IsNullOrEmpty(responseText))
        {
            ChatRoomPublicRespVO chatHelper = new ChatRoomPublicRespVO();
            chatHelper.FromJSON(responseText);
            if (chatHelper.ChatList != null)
            {
                var newMsg = new List<ChatVOExt>();
                foreach (var item in chatHelper.ChatList)
                {
                    var msgChatVO = new ChatVOExt();
                    msgChatVO.SetValue(item);
                    newMsg.Add(msgChatVO);
                }
                // Example: msgs [C, D] and a reply [A, B] give [A, B, C, D], and GetChatMsg then
                // returns [D, C, B, A].
                msgs.InsertRange(0, newMsg);

                // An empty reply list keeps the previous lastChatID, so the next fetch asks from
                // the same point.
                if (chatHelper.ChatList.Count > 0)
                {
                    lastChatID = chatHelper.ChatList[0].ChatID;
                }
            }
        }
    }

    public void RequestSendMsg(string msg, HttpStringDelegate callBack)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("msg", msg);

        XMain.instance.netMgr.GetRequest("api/chatpublic").send(headers, callBack);
    }
    private void RequestSendMsgReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !string.IsNullOrEmpty(responseText))
        {
            ChatPublicRespVO chatHelper = new ChatPublicRespVO();
            chatHelper.FromJSON(responseText);
            if (chatHelper.ChatList != null)
            {
                // The send reply replaces the list instead of merging into it, and it leaves
                // lastChatID as it was.
                msgs.Clear();
                foreach (var item in chatHelper.ChatList)
                {
                    var msgChatVO = new ChatVOExt();
                    msgChatVO.SetValue(item);
                    msgs.Add(msgChatVO);
                }
            }
        }
    }
}

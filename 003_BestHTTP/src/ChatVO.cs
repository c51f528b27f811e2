/*
 * Keeps the client's chat history: world, gang and private messages in capped linked lists (gang
 * messages sit in countryMsgs), system broadcasts in their own capped list, and the latest
 * in-battle quick message. Server push packets enter through SetQuickWorldMsg, SetQuickBattleMsg,
 * SetMsgData and SetSystemData. These build ChatInfoData or ChatSystemData records, stamp them
 * with a rising Key from one static counter, and append them. Once a list passes MSG_MAX_COUNT,
 * the oldest entry is dropped. Quick-chat and broadcast text comes from data tables looked up
 * through DATA and is filled in with values from the packet. Initialize must run before any setter
 * or lookup, since every list is created there; GetNameById, GetChatDataByRoleId and FormatStr
 * read the stored records back for display.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Game.MainUi;
using Civil.Data.Skill;
using Civil.Const;
using UnityEngine;
using Civil.UI.Chat;

public class ChatVO : IDispose
{
    /// <summary>
    /// Upper bound for each channel list and the system list: an append that brings a list to 41
    /// entries removes the oldest, so each holds at most 40.
    /// </summary>
    private const int MSG_MAX_COUNT = 40;
    public bool GMTest = false;
    public int lastRequestId = 0;
    /// <summary>
    /// 世界消息
    /// </summary>
    private LinkedList<ChatInfoData> worldMsgs;

    /// <summary>
    /// 国家消息
    /// </summary>
    private LinkedList<ChatInfoData> countryMsgs;

    /// <summary>
    /// 私人消息
    /// </summary>
    private LinkedList<ChatInfoData> privateMsgs;

   
    /// <summary>
    /// System broadcasts, filled by SetSystemData and capped like the channel lists.
    /// </summary>
    private LinkedList<ChatSystemData> systemMsgs;

    /// <summary>
    /// Created in Initialize and cleared in Dispose; no method in this class adds to it.
    /// </summary>
    public List<ChatSystemData> BroadCastList;

    /// <summary>
    /// Static counter shared by every ChatVO and by all message kinds, so chat and system records
    /// draw their Key from one rising sequence.
    /// </summary>
    private static int key = 0;

    //快速消息战斗相关
    private List<ChatInfoData> battleQuickMsg; 

    /// <summary>
    /// Channel whose list GetNameById searches first.
    /// </summary>
    public ChannelType CurrentChannelType;

    public string LastMsg;
    
    /// <summary>
    /// Creates every list; the setters, lookups and Dispose all dereference these lists, so this
    /// must run first.
    /// </summary>
    public override void Initialize()
    {
        this.worldMsgs = new LinkedList<ChatInfoData>();
        this.countryMsgs = new LinkedList<ChatInfoData>();
        this.privateMsgs = new LinkedList<ChatInfoData>();
        this.systemMsgs = new LinkedList<ChatSystemData>();
        this.BroadCastList = new List<ChatSystemData>();
        this.battleQuickMsg = new List<ChatInfoData>();
    }

    /// <summary>
    /// 快速聊天
    /// </summary>
    public static Fast_chatData GetFastData(int modelId)
    {
        // Casts the fast_chat table entry for modelId; callers read its content, so the id has to
        // exist in that table.
        Fast_chatData data = (Fast_chatData)DATA.GetItemInFileById("fast_chat", modelId);
        return data;
    }

    /// <summary>
    /// Fills {key} placeholders in a template: for src "Hi {name}" and a param with paramKey "name"
    /// and paramValue "Ann", the result is "Hi Ann". A null or empty param array returns src
    /// unchanged.
    /// </summary>
    public static string ParseMsg(string src,listFastChatParam[] param)
    {
        string str = src;
        if (param == null)
        {
            return str;
        }

        if (param.Length == 0)
        {
            return str;
        }

        for (int i = 0; i < param.Length;i++)
        {
            // Null entries and entries with an empty key are skipped, so a placeholder that no
            // param matches stays in the text as written.
            if (param[i] == null)
            {
                continue;   
            }
            if (!string.IsNullOrEmpty(param[i].paramKey))
                str = str.Replace("{" + param[i].paramKey+"}",param[i].paramValue);
        }
        return str;
    }

    /// <summary>
    /// Builds a world-channel quick message from a fast-chat packet: the text is the table template
    /// with the packet's params substituted, and the record is appended to the world list.
    /// </summary>
    public ChatInfoData SetQuickWorldMsg(C2010_GC_SEND_FAST_CHAT data)
    {
        Fast_chatData fastData = GetFastData(data.modelId);

        ChatInfoData chatVo = new ChatInfoData();
        chatVo.Icon = data.iconId;
        chatVo.RoleId = data.playerId;
        chatVo.RoleName = data.playerName;
        chatVo.modelid = data.modelId;
        chatVo.virtualId = data.id;
        chatVo.fastChatParamList = data.fastChatParamList;
        chatVo.Key = key++;
        // Marks the record as the local player's own when the sender id matches; FormatStr uses
        // this to choose the private-message layout.
        if (chatVo.RoleId == GlobalData.PlayerVo.playerId)
        {
            chatVo.isMy = true;
        }

        chatVo.isQuickMsg = true;
        chatVo.ChannelType = global::ChannelType.ChanenelWorld;

        chatVo.Msg = ParseMsg(fastData.content, chatVo.fastChatParamList);

        LinkedList<ChatInfoData> msgs = this.GetMsgsByChannelType(chatVo.ChannelType);
        msgs.AddLast(chatVo);

        // Keeps the world list at MSG_MAX_COUNT by dropping the oldest message after the append.
        if (msgs.Count > MSG_MAX_COUNT)
        {
            msgs.RemoveFirst();
        }
        return chatVo;
    }

    /// <summary>
    /// Battle quick messages go into no channel list. Unlike the world variant, this sets no Msg or
    /// ChannelType, so callers get the template id and raw params.
    /// </summary>
    public ChatInfoData SetQuickBattleMsg(C2010_GC_SEND_FAST_CHAT data)
    {
        Fast_chatData fastData = GetFastData(data.modelId);

        ChatInfoData chatVo = new ChatInfoData();
        chatVo.Icon = data.iconId;
        chatVo.RoleId = data.playerId;
        chatVo.RoleName = data.playerName;
        chatVo.modelid = data.modelId;
        chatVo.virtualId = data.id;
        chatVo.fastChatParamList = data.fastChatParamList;
        chatVo.Key = key++;
        if (chatVo.RoleId == GlobalData.PlayerVo.playerId)
        {
            chatVo.isMy = true;     
        }

        chatVo.isQuickMsg = true;

        chatVo.isInBattle = true;

        // Clearing before adding means battleQuickMsg holds at most the newest message.
        this.battleQuickMsg.Clear();
        this.battleQuickMsg.Add(chatVo);

        return chatVo;
    }

    /// <summary>
    /// Turns a normal chat push into a record. msgType is cast straight to ChannelType, and
    /// GetMsgsByChannelType files any value other than world, gang or private in the world list.
    /// </summary>
    public ChatInfoData SetMsgData(C2010_GC_CHAT_PUSH data)
    {
        ChatInfoData chatVo = new ChatInfoData();
        chatVo.Icon = data.icon;
        chatVo.Country = data.country;
        chatVo.RoleId = data.sendId;
        chatVo.ToRoleName = data.toName;
        chatVo.RoleName = data.sendName;
        chatVo.ToRoleId = data.toId;
        chatVo.ChannelType = (ChannelType)data.msgType;
        chatVo.Msg = data.msgContent;
        chatVo.Key = key++;
        if (chatVo.RoleId == GlobalData.PlayerVo.playerId)
        {
            chatVo.isMy = true;
        }

        LinkedList<ChatInfoData> msgs = this.GetMsgsByChannelType(chatVo.ChannelType);
        msgs.AddLast(chatVo);

        if (msgs.Count > MSG_MAX_COUNT)
        {
            msgs.RemoveFirst();
        }
        return chatVo;
    }


    /// <summary>
    /// Builds a broadcast from the broadcast table entry for templateModelId. Each packet value is
    /// rendered by formatStr, and the results fill the template's {0}, {1}… slots; e.g. info "{0}
    /// found {1}" with two values gets both substituted.
    /// </summary>
    public ChatSystemData SetSystemData(C2010_GC_CHAT_SYSTEM_PUSH data)
    {
        ChatSystemData chatVo = new ChatSystemData();
        BroadcastData bdata = (BroadcastData)DATA.GetItemInFileById("broadcast", data.templateModelId);
        chatVo.Id = data.templateModelId;
        chatVo.type = bdata.scope;
        chatVo.Key = ChatVO.key++;
        listValue list;
        string s;
        List<string> res = new List<string>();
        for (int i = 0; i < data.valueList.Count(); i++)
        {
            list = data.valueList[i];
            // formatStr also writes RoleId, RoleName or CardQuality onto chatVo; when several
            // values of one type appear, the last one wins.
            s = this.formatStr(list, chatVo);
            res.Add(s);
        }

        // With no values the template is used as is; passing it through string.Format with no
        // arguments would throw FormatException on any {n} slot.
        if (res.Count == 0)
        {
            chatVo.Msg = bdata.info;
        }
        else
        {
            chatVo.Msg = string.Format(bdata.info, res.ToArray());
        }

        this.systemMsgs.AddLast(chatVo);

        if (this.systemMsgs.Count > MSG_MAX_COUNT)
        {
            this.systemMsgs.RemoveFirst();
        }

        return chatVo;
    }

    /// <summary>
    /// Renders one broadcast value as display markup chosen by list.type: 0 is plain text, 1 a
    /// player link, 2 an item link, 3 a card-skill link. Unknown types, and items or skills that
    /// are not found, give an empty string.
    /// </summary>
    private string formatStr(listValue list, ChatSystemData data)
    {
        // Split up front for types 2 and 3, which take the id from the first segment; types 0 and
        // 1 do not use it.
        string[] dataarr = list.value.Split('_');
        string str = string.Empty;
        

        switch (list.type)
        {
            case 0:
                str = list.value;
                break;
            case 1:
                // With no "_" IndexOf gives -1 and Substring throws. The name starts just after
                // the "_".
                int index = list.value.IndexOf("_");
                string id = list.value.Substring(0, index);
                string name = list.value.Substring(index + 1, list.value.Length - index - 1);
                // For "123_Ann" the id is "123" and the name "Ann"; Str2Int keeps only the leading
                // digits of the id.
                data.RoleId = this.Str2Int(id);
                data.RoleName = name;
                // The link target is the id plus "_1", e.g. [url=123_1]Ann[/url], wrapped in
                // colour and underline tags.
                str = "[5cfdff][u][url=" + id + "_" + list.type + "]" + name + "[/url][/u][-]";
                break;
            case 2:
                // int.Parse throws on a non-numeric first segment; an item id with no data leaves
                // str empty.
                ItemVo equipVo = GlobalData.ItemDataMng.GetItemData(int.Parse(dataarr[0]));
                if (equipVo != null)
                {
                    str = "[u][" + Assets.Scripts.utils.GameColorUtils.GetColorByQuality((byte)equipVo.quality) + "][url=" + dataarr[0] + "_" + list.type + "]" + equipVo.name + "[/url][-][/u]";
                }

                break;
            case 3:
                CardSkillDataVO sdata = SkillDataManager.GetCardSkill(int.Parse(dataarr[0]));
                // Type 3 values carry a skill id and a quality, e.g. "501_4", and give the link
                // [url=501_3_4]. CardQuality is set to 4 before the skill check, so it is written
                // even when the skill is not found.
                data.CardQuality = int.Parse(dataarr[1]);
                if (sdata != null)
                {
                    str = "[u][" + Assets.Scripts.utils.GameColorUtils.GetColorByQuality((byte)data.CardQuality) + "][url=" + dataarr[0] + "_" + list.type + "_" + dataarr[1] + "]" + sdata.Name + "[/url][-][/u]";
                }
                break;
        }
        return str;
    }
    /// <summary>
    /// Parses the run of leading digits: "123" gives 123, "12ab" gives 12, and "ab" or an empty
    /// string gives 0. A digit run too large for int makes int.Parse throw OverflowException.
    /// </summary>
    private int Str2Int(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return 0;
        }

        char[] temp = str.ToCharArray();

        int index = 0;

        for (; index < temp.Length; index++)
        {
            if (temp[index] < '0' || temp[index] > '9')
            {
                break;
            }
        }

        if (index < 1)
        {
            return 0;
        }
        string pre = str.Substring(0, index);
        return int.Parse(pre);
    }


    /// <summary>
    /// Gang maps to countryMsgs; any other channel value falls back to the world list, so after
    /// Initialize the result is never null.
    /// </summary>
    public LinkedList<ChatInfoData> GetMsgsByChannelType(global::ChannelType type)
    {
        LinkedList<ChatInfoData> tm = null;
        switch (type)
        {
            case ChannelType.ChanenelWorld:
                tm = this.worldMsgs;
                break;
            case ChannelType.ChannelGang:
                tm = this.countryMsgs;
                break;
            case ChannelType.ChannelPrivate:
                tm = this.privateMsgs;
                break;
            default:
                tm = this.worldMsgs;
                break;
        }

        return tm;
    }

    public LinkedList<ChatSystemData> GetSystemMsg()
    {
        return this.systemMsgs;
    }

  
    /// <summary>
    /// Checks the current channel's list, then system messages, and returns the name from the
    /// oldest match; returns an empty string when the id appears in neither.
    /// </summary>
    public string GetNameById(long id)
    {
        LinkedList<ChatInfoData> msgs = this.GetMsgsByChannelType(this.CurrentChannelType);
        foreach (ChatInfoData item in msgs)
        {
            if (item.RoleId == id)
            {
                return item.RoleName;
            }
        }

        foreach (ChatSystemData item in this.systemMsgs)
        {
            if (item.RoleId == id)
            {
                return item.RoleName;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Searches the world, then gang, then private lists, and returns the oldest matching record,
    /// or null.
    /// </summary>
    public ChatInfoData GetChatDataByRoleId(long roleId)
    {
        foreach (var chatInfoData in this.worldMsgs)
        {
            if (chatInfoData.RoleId == roleId)
            {
                return chatInfoData;
            }
        }

        foreach (var chatInfoData in this.countryMsgs)
        {
            if (chatInfoData.RoleId == roleId)
            {
                return chatInfoData;
            }
        }

        foreach (var chatInfoData in this.privateMsgs)
        {
            if (chatInfoData.RoleId == roleId)
            {
                return chatInfoData;
            }
        }

        return null;
    }

    public bool IsInitiativePrivateChat = false;

    /// <summary>
    /// Builds one display line: a coloured, localized channel label, then the name and the text.
    /// Private lines show the sender for incoming messages and the recipient (ToRoleName) for the
    /// player's own. Other channel types give an empty string.
    /// </summary>
    public string FormatStr(ChatInfoData data)
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        switch (data.ChannelType)
        {
            case ChannelType.ChanenelWorld:
                builder.Append("[00d2ff]");
                builder.Append(LS.Str("file_cs_ChatVO_0"));
                builder.Append("[-]");
                builder.Append("[47d44a]");
                builder.Append(data.RoleName);
                builder.Append(":[-]");
                builder.Append(data.Msg);
                break;
            case ChannelType.ChannelGang:
                builder.Append("[47d44a]");
                builder.Append(LS.Str("file_cs_ChatVO_1"));
                builder.Append("[-]");
                builder.Append("[47d44a]");
                builder.Append(data.RoleName);
                builder.Append(":[-]");
                builder.Append(data.Msg);
                break;
            case ChannelType.ChannelPrivate:
                if (!data.isMy)
                {
                    builder.Append("[fb7bc6]");
                    builder.Append(LS.Str("file_cs_ChatVO_2"));
                    builder.Append("[-]");

                    builder.Append("[47d44a]");
                    builder.Append(data.RoleName);
                    builder.Append(LS.Str("file_cs_ChatVO_3"));
                    builder.Append(data.Msg);
                }
                else
                {
                    builder.Append("[fb7bc6]");
                    builder.Append(LS.Str("file_cs_ChatVO_2"));
                    builder.Append(LS.Str("file_cs_ChatVO_5"));
                    builder.Append(data.ToRoleName);
                    builder.Append(LS.Str("file_cs_ChatVO_6"));
                    builder.Append(data.Msg);
                }
                break;
        }
        return builder.ToString();
    }

    /// <summary>
    /// Empties the channel, system and broadcast lists without dropping them, so the lists stay
    /// usable without another Initialize.
    /// </summary>
    public void Dispose(bool gc = false)
    {
        this.worldMsgs.Clear();
        this.countryMsgs.Clear();
        this.privateMsgs.Clear();
        this.systemMsgs.Clear();

        this.BroadCastList.Clear();
    }
}

/// <summary>
/// One chat line as stored in the channel lists, filled by ChatVO's setters.
/// </summary>
public class ChatInfoData
{
    public int Icon { get; set; }
    public byte Country { get; set; }
    public ChannelType ChannelType { get; set; }
    public long RoleId { get; set; }
    public string RoleName { get; set; }
    public long ToRoleId { get; set; }
    public string ToRoleName { get; set; }
    public string Msg { get; set; }
    public int Key { get; set; }
    /// <summary>
    /// True when the sender id equals the local player's id.
    /// </summary>
    public bool isMy { get; set; }

    public bool isQuickMsg = false;

    public bool isInBattle = false;

    public QuickMsgType quickType;

    /// <summary>
    /// 虚拟ID
    /// </summary>
    public long virtualId;
    public int modelid;

    /// <summary>
    /// Fast-chat params copied from the packet; ParseMsg substitutes them into the template.
    /// </summary>
    public listFastChatParam[] fastChatParamList;
}



/// <summary>
/// One system broadcast; RoleId, RoleName and CardQuality come from the links that formatStr
/// renders into Msg.
/// </summary>
public class ChatSystemData
{
    public int Id { get; set; }

    public string Msg { get; set; }

    public int CardQuality { get; set; }

    public int RoleId { get; set; }

    public string RoleName { get; set; }

    public int Key { get; set; }

    /// <summary>
    /// Copied from the broadcast table's scope field.
    /// </summary>
    public int type { get; set; }
}

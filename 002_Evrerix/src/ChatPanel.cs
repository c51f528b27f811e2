/*
 * Runs the main chat dialog: four channel tabs, the message input and send flow, and the
 * world-channel cooldown. The selected channel is stored in GlobalData.Chatvo.CurrentChannelType.
 * Each tab handler updates it, sets the bottom container, and calls SetTabBtnEffect, which
 * highlights the tab and opens the matching sub-panel controller either now or one frame later.
 * Sending filters the text with ChatFiltler, and world chat also requires level 5 and a 15 s
 * cooldown held in the static sendTime, which Update counts down on the send label. Link clicks
 * reach OnClickUrl through a Messenger listener that is registered in Initialize and removed in
 * Dispose.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Yd.View.Service;
using Yd.Controller.Proto;
using Yd.View.Base;
using Yd.View.Component;
using Yd.View.DataSource;
using Yd.Controller.ProtoBuf;
using Yd.Model.Source.Data;
using Yd.Model.Source;
using UnityEngine;
using Yd.Controller.Event;
using Yd.Controller.Core;
using Yd.Model.Core;


/**
 * 聊天主面板
 * */

public class ChatPanel : DomamolDialogBase
{
    /// <summary>
    /// Real time of the last world send, where -1 means no cooldown is running. It is static, so
    /// the cooldown outlives the panel and is shared with the quick-message button and SetSendTime.
    /// </summary>
    public static float sendTime = -1f;

    private UISprite worldSprite;   //世界
    private UISprite gangSprite;    //国家私聊
    private UISprite privateSprite; //私聊
    private UISprite systemSprite;  //系统

    private UILabel labelChannel;

    /// <summary>
    /// Filtered text from the last send attempt. OnConfirmSendCallback sends this stored value.
    /// </summary>
    private string chatStr = string.Empty;

    private UIInput msgInput;
    private UIButton countrySendBtn;

    /**
     * 中间区域可关闭是世界聊天
     */
    private GameObject container;

    private GameObject closeBtn;

    private UILabel labelBtn;
    private UISprite quickMsgBtn;

    /// <summary>
    /// Reference taken when the panel is created. Some methods read GlobalData.Chatvo directly
    /// instead.
    /// </summary>
    ChatVO chatVo = GlobalData.Chatvo;

    protected override void Initialize()
    {
        worldSprite = Find("worldButton") as UISprite;
        gangSprite = Find("gangButton") as UISprite;
        privateSprite = Find("privateButton") as UISprite;
        systemSprite = Find("systemButton") as UISprite;

        (Find("title_label") as UILabel).text = LS.Str("chat_title");

        (Find("labelWorld") as UILabel).text = LS.Str("file_cs_ChatModule_0");
        (Find("labelGang") as UILabel).text = LS.Str("file_cs_ChatModule_1");
        (Find("labelPrivate") as UILabel).text = LS.Str("chat_private");
        (Find("labelSystem") as UILabel).text = LS.Str("chat_system");

        container = Find("container") as GameObject;

        labelChannel = Find("labelChannel") as UILabel;
        labelChannel.text = LS.Str("file_cs_ChatModule_0");
        countrySendBtn = Find("countrySendBtn") as UIButton;

        labelBtn = Find("labelBtn") as UILabel;
        labelBtn.text = LS.Str("file_cs_ChatModule_7");

        closeBtn = Find("closeBtn") as GameObject;

        quickMsgBtn = Find("quickSpriteBtn") as UISprite;

        msgInput = Find("msgInput") as UIInput;
        (Find("inputLabel") as UILabel).text = LS.Str("chat_click_input");

        // Paired with RemoveListener in Dispose, so a closed panel stops receiving link clicks.
        Messenger.AddListener<long>(ChatEvent.ACTION_URL_OPEN.ToString(), OnClickUrl);
        UIEventListener.Get(worldSprite.gameObject).onClick = OnWorldBtn;
        UIEventListener.Get(gangSprite.gameObject).onClick = OnCountryBtn;
        UIEventListener.Get(privateSprite.gameObject).onClick = OnPrivateBtn;
        UIEventListener.Get(systemSprite.gameObject).onClick = OnSystemBtn;

        EventDelegate.Add(countrySendBtn.onClick, OnSendBtn);

        UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;

        UIEventListener.Get(quickMsgBtn.gameObject).onClick = OnQuickBtnClick;

    }

    protected override void Dispose()
    {
        Messenger.RemoveListener<long>(ChatEvent.ACTION_URL_OPEN.ToString(), OnClickUrl);

        // The panel therefore opens on the world tab the next time it is shown.
        GlobalData.Chatvo.CurrentChannelType = ChannelType.WORLD;
    }

    protected override void Show()
    {
        // Passing true defers opening the sub-panel to the next frame.
        SetTabBtnEffect(chatVo.CurrentChannelType, true);
    }

    /* Interfaces */

    public void SetPlayerData(long playerId, string roleName)
    {
        GlobalData.Chatvo.CurrentChannelType = ChannelType.PRIVATE;
        // The private sub-panel opens one frame later. The 0.2 s wait in SetPrivatePanelData lets
        // that happen before the conversation is selected.
        SetTabBtnEffect(ChannelType.PRIVATE, true);
        setBottomVisable(false, ChannelType.PRIVATE);
        labelChannel.text = string.Empty;

        StartCoroutine(SetPrivatePanelData(playerId, roleName));
    }


    private IEnumerator SetPrivatePanelData(long playerId, string roleName)
    {
        yield return new WaitForSeconds(0.2f);
        ChatPrivateController.SelectPrivateChat(playerId, roleName);
    }

    /* logic */
    private IEnumerator DelayOpenPanel()
    {
        yield return null;
        RealOpenPanel();
    }

    public static void SelectPrivateChannel(long playerId, string roleName)
    {
        // Acts only on a ChatPanel already in the window stack. If there is none, the call does
        // nothing.
        ChatPanel chatPanel = WindowStack.Instance.GetWindow(WindowResId.ChatPanel) as ChatPanel;
        if (chatPanel != null)
        {
            chatPanel.SetPlayerData(playerId, roleName);
        }

    }

    /// <summary>
    /// Starts the world cooldown from outside this panel.
    /// </summary>
    public static void SetSendTime()
    {
        sendTime = Time.realtimeSinceStartup;
    }

    /* onClick */
    /**
     * 快捷按钮回调方法
     * @param evt
     * 
     */
    private void OnQuickBtnClick(GameObject obj)
    {
        // Applies the same level and cooldown gates as world sending, but this handler does not
        // start the cooldown itself.
        if (GlobalData.PlayerVo.Level < 5)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ChatModule_2"));
            return;
        }

        // Example: a message sent at 100.0 s and a press at 108.0 s gives 8, which is under 15, so
        // the press is refused.
        if (sendTime > 0 && Time.realtimeSinceStartup - sendTime < 15f)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ChatModule_3"));
            return;
        }

        WindowStack.Instance.OpenWindow(WindowResId.ChatQuickSelectPanel, this);
    }

    private void OnWorldBtn(GameObject obj)
    {
        // Already on this tab: return early so the sub-panel is not rebuilt.
        if (chatVo.CurrentChannelType == ChannelType.WORLD)
        {
            return;
        }

        chatVo.CurrentChannelType = ChannelType.WORLD;

        setBottomVisable(true, ChannelType.WORLD);

        labelChannel.text = LS.Str("file_cs_ChatModule_0");


        msgInput.gameObject.SetActive(true);
        quickMsgBtn.gameObject.SetActive(true);

        SetTabBtnEffect(ChannelType.WORLD);
    }

    private void OnCountryBtn(GameObject obj)
    {
        if (chatVo.CurrentChannelType == ChannelType.COUNTRY)
        {
            return;
        }
        chatVo.CurrentChannelType = ChannelType.COUNTRY;
        // Passing WORLD makes setBottomVisable show the container for the country tab as well.
        setBottomVisable(false, ChannelType.WORLD);
        quickMsgBtn.gameObject.SetActive(false);

        labelChannel.text = LS.Str("file_cs_ChatModule_1");

        labelBtn.text = LS.Str("file_cs_ChatModule_7");

        SetTabBtnEffect(ChannelType.COUNTRY);
    }

    private void OnPrivateBtn(GameObject obj)
    {
        if (chatVo.CurrentChannelType == ChannelType.PRIVATE)
        {
            return;
        }
        chatVo.CurrentChannelType = ChannelType.PRIVATE;

        setBottomVisable(false, ChannelType.PRIVATE);
        labelChannel.text = string.Empty;

        SetTabBtnEffect(ChannelType.PRIVATE);
    }

    private void OnSystemBtn(GameObject obj)
    {
        if (chatVo.CurrentChannelType == ChannelType.SYSTEM)
        {
            return;
        }
        chatVo.CurrentChannelType = ChannelType.SYSTEM;
        setBottomVisable(false, ChannelType.SYSTEM);

        SetTabBtnEffect(ChannelType.SYSTEM);
    }

    private void OnSendBtn()
    {
        // Order matters here. Debug commands are matched on the raw text before filtering, and the
        // filter runs before any channel gate.
        if (string.IsNullOrEmpty(msgInput.value))
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("chat_xiaoxiweikong"));
            return;
        }

        // These two exact inputs only flip local switches and are never sent.
        if (msgInput.value == "@test")
        {
            chatVo.GMTest = true;
            return;
        }

        if (msgInput.value.Equals("@logger"))
        {
            LoggerView.Instance.isLogger = true;
            return;
        }

        // Returns true only for the bare upload command. The form with a host starts an upload and
        // still lets the text go on to be filtered and sent.
        if (UploadLogIfNeeded(msgInput.value))
        {
            return;
        }
        //过滤非法字符

        ChatFiltler.filter(msgInput.value, out chatStr);

        // The filter's return value is not read, so chatStr is sent with any matches masked. Only
        // the world channel has level and cooldown gates.
        if (chatVo.CurrentChannelType == ChannelType.WORLD)
        {
            if (GlobalData.PlayerVo.Level < 5)
            {
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ChatModule_2"));
                return;
            }

            // The cooldown starts only for world messages that pass both gates.
            if (sendTime > 0 && Time.realtimeSinceStartup - sendTime < 15f)
            {
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ChatModule_3"));
                return;
            }

            sendTime = Time.realtimeSinceStartup;
        }
        else if (chatVo.CurrentChannelType == ChannelType.COUNTRY
            && !GlobalData.GangDataMng.HasGang())
        {
            // Country chat requires the player to be in a gang. Private and system messages skip
            // this gate.
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ChatModule_4"));
            return;
        }

        // The channel enum value is sent as a byte.
        ChatModel.Instance.CG_CHAT_SEND((byte)chatVo.CurrentChannelType, chatStr);
        msgInput.value = string.Empty;
    }

    private void OnClickUrl(long id)
    {
        // Clicking one's own name is refused with a tooltip.
        if (id == GlobalData.PlayerVo.playerId)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ChatModule_5"));
            return;
        }

        string name = GlobalData.Chatvo.GetNameById(id);

        // Passing false marks the popup as opened from chat, so its private-chat button reuses
        // this panel instead of opening a new one.
        ChatSelectPanel panel = WindowStack.Instance.OpenWindow(WindowResId.ChatSelectPanel, this) as ChatSelectPanel;
        panel.UpdataView(id, name, false);
    }

    /// <summary>
    /// Sends the last filtered text on channel 0 if the player has at least 5 diamonds. Otherwise
    /// it shows a two-button alert whose confirm action opens the resource tip.
    /// </summary>
    public void OnConfirmSendCallback()
    {
        if (GlobalData.PlayerVo.diamond >= 5)
        {
            ChatModel.Instance.CG_CHAT_SEND(0, chatStr);
            msgInput.value = string.Empty;
        }
        else
        {
            ApplicationGlobal.alert.Alert.ShowTwoButtonWin(
                LS.Str("file_cs_ChatModule_6"),
                () =>
                {
                    Messenger.Broadcast(ResourceTipEvent.OPEN_RESOURCE_TIP.ToString());
                });
        }
    }
    private void OnConfirmRechargeCallback()
    {
        WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);
    }

    private void SetTabBtnEffect(ChannelType channelType, bool delaySubPanel = false)
    {
        GlobalData.Chatvo.CurrentChannelType = channelType;

        // Resets every tab to the idle sprite, then marks the chosen one. A channel not listed in
        // the switch leaves all four tabs idle.
        gangSprite.spriteName = "bth-yeqian-a";    //国家私聊
        privateSprite.spriteName = "bth-yeqian-a";
        systemSprite.spriteName = "bth-yeqian-a";
        worldSprite.spriteName = "bth-yeqian-a";
        switch (channelType)
        {
            case ChannelType.WORLD:
                worldSprite.spriteName = "bth-yeqian-b";
                break;
            case ChannelType.COUNTRY:
                gangSprite.spriteName = "bth-yeqian-b";
                break;
            case ChannelType.PRIVATE:
                privateSprite.spriteName = "bth-yeqian-b";
                break;
            case ChannelType.SYSTEM:
                systemSprite.spriteName = "bth-yeqian-b";
                break;
        }
        OpenSubPanel(delaySubPanel);
    }

    private void OpenSubPanel(bool delay)
    {
        // Cancels a pending delayed open, so a quick second tab change is not overridden when the
        // first one's frame arrives. Stopping by name matches because the coroutine is started by
        // name below.
        StopCoroutine("DelayOpenPanel");
        if (!delay)
        {
            RealOpenPanel();
        }
        else
        {
            StartCoroutine("DelayOpenPanel");
        }
    }

    private void RealOpenPanel()
    {
        // Read when this runs, so a delayed open shows whatever channel is current at that moment.
        ChannelType channelType = GlobalData.Chatvo.CurrentChannelType;
        // All four controllers are closed first, so only the selected sub-panel stays open.
        ChatWorldController.ClosePanel();
        ChatGangController.ClosePanel();
        ChatPrivateController.ClosePanel();
        ChatSystemController.ClosePanel();
        switch (channelType)
        {
            case ChannelType.WORLD:
                ChatWorldController.ShowPanel(this);
                break;
            case ChannelType.COUNTRY:
                ChatGangController.ShowPanel(this);
                break;
            case ChannelType.PRIVATE:
                ChatPrivateController.ShowPanel(this);
                break;
            case ChannelType.SYSTEM:
                ChatSystemController.ShowPanel(this);
                break;
        }
    }

    /// <summary>
    /// Only type is read. System and private hide the container, and any other type shows it.
    /// </summary>
    private void setBottomVisable(bool visible, ChannelType type = ChannelType.WORLD)
    {
        if (type == ChannelType.SYSTEM)
        {
            container.SetActive(false);
        }
        else if (type == ChannelType.PRIVATE)
        {
            container.SetActive(false);
        }
        else
        {
            container.SetActive(true);
        }
    }

    public void OnCloseBtnClick(GameObject obj)
    {
        Close();
    }

    protected override void Update()
    {
        base.Update();
        // The countdown label updates only while the world tab is selected, although the time in
        // sendTime keeps running.
        if (GlobalData.Chatvo.CurrentChannelType != ChannelType.WORLD)
        {
            return;
        }

        if (sendTime > 0)
        {
            // Example: 3.7 s after sending, the label shows 15 - 3 = 12. At 15 s or more the
            // cooldown clears, the button text is restored and the quick button turns white again.
            float nowCD = Time.realtimeSinceStartup - sendTime;
            if (nowCD >= 15f)
            {
                sendTime = -1f;
                labelBtn.text = LS.Str("file_cs_ChatModule_7");
                quickMsgBtn.color = Color.white;
            }
            else
            {
                labelBtn.text = (15 - (int)nowCD).ToString();
                quickMsgBtn.color = Color.black;
            }
        }
    }

    /// <summary>
    /// Recognises the log-upload chat command. The exact command uploads to the default endpoint,
    /// while the command followed by one underscore and a host uploads to that host instead.
    /// </summary>
    private bool UploadLogIfNeeded(string msgInput)
    {
        if(string.IsNullOrEmpty(msgInput))
        {
            return false;
        }

        if (msgInput.Contains("@uploadlog#laipojie"))
        {
            if (msgInput == "@uploadlog#laipojie")
            {
                UpdateLogFile();
                return true;
            }

            // Exactly two parts are required, and the second part is taken as the host.
            string[] splitString = msgInput.Split('_');
            if (splitString.Length == 2)
            {
                string ip = splitString[1];
                string remoteIP = "http://" + ip + ":5689/xampp/civilwar_upload.php";
                UpdateLogFile(remoteIP);
            }
        }

        return false;
    }

    private void UpdateLogFile(string path = null)
    {
        // With no path given, the default endpoint is used.
        if (path == null)
        {
            path = "http://dbcenter.example/admin/uploadfile";
        }

        StartCoroutine(RealUpdateLogFile(path));
    }

    /// <summary>
    /// Builds a form holding a timestamp name, the player id and name, and the log content prefixed
    /// with the player name. It then posts the form and reports the result in a tooltip.
    /// </summary>
    IEnumerator RealUpdateLogFile(string path)
    {
        ApplicationGlobal.tooltip.TooltipErrorMessage("上传开始，请稍等...");

        string content = LoggerReport.Instance.GetLogFileContent();
        if (string.IsNullOrEmpty(content))
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage("文件系统繁忙，请再试一遍");
        }

        WWWForm form = new WWWForm();
        System.DateTime time = System.DateTime.Now;
        string timeStr = time.ToString("yyyy-MM-dd-HH-mm-ss");
        form.AddField("name", timeStr);
        form.AddField("uploadkey", "UPLOAD_KEY_PLACEHOLDER");
        form.AddField("playerId", GlobalData.LoginVo.Userid);
        form.AddField("usename", GlobalData.PlayerVo.playerName);
        content = GlobalData.PlayerVo.playerName + "\n" + content + "\n the end";
        form.AddField("filebin", content);
        Debug.Log("time" + timeStr);

        // Waits one frame before starting the request.
        yield return null;

        WWW www = new WWW(path, form);
        yield return www;

        // A null error from WWW means the post succeeded.
        if (www.error == null)
        {
            Debug.Log("return:" + www.text);
            ApplicationGlobal.tooltip.TooltipErrorMessage("上传成功");
        }
        else
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage("上传失败，error：" + www.error);
        }
    }
}

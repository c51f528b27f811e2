/*
 * Turns chat broadcasts and friend events into scrolling or error tooltips on the main screen.
 * Initialize first plays every broadcast queued in GlobalData and clears that queue, then listens
 * for new system messages. The friend and challenge methods are public and called from outside. A
 * challenge push shows an agree/refuse alert and schedules RefusePvp for the end of the push's
 * time window. An accepted challenge counts down once a second with Invoke.
 */
using UnityEngine;
using System;
using Module.Log;
using Game.Chat;
using Newbie.Manager;
using Game.Friend.Model;
using Game.Friend.Controller;


public class MainUITooltip : WindowControl
{
    /// <summary>
    /// The friend who sent the latest challenge, read again by the alert buttons and the timeout,
    /// so a newer push replaces it.
    /// </summary>
    FriendItemData pvpitem;
    int pvptime = 0;
    FriendItemData agreeeItem;

    public MainUITooltip()
    {
    }

	public override void Initialize ()
	{
        InitBroadcast();
        Messenger.AddListener<ChatSystemData>(ChatEvent.NEW_CHAT_SYSTEMMSG.ToString(), OnChatNewSystemMsg);
    }

    public override void Dispose()
    {
        Messenger.RemoveListener<ChatSystemData>(ChatEvent.NEW_CHAT_SYSTEMMSG.ToString(), OnChatNewSystemMsg);
    }

    /// <summary>
    /// 广播的初始化
    /// </summary>
    private void InitBroadcast()
    {
        int length = GlobalData.Chatvo.BroadCastList.Count;
        if (length == 0)
        {
            return;
        }

        for (int i = 0; i < length; i++)
        {
            ApplicationGlobal.tooltip.TooltipChatScroll(GlobalData.Chatvo.BroadCastList[i].Msg);
        }
        // Clearing the list keeps a later Initialize from replaying the same broadcasts.
        GlobalData.Chatvo.BroadCastList.Clear();
    }

    void OnChatNewSystemMsg(ChatSystemData chatSysData)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        ApplicationGlobal.tooltip.TooltipChatScroll(chatSysData.Msg);
    }

    public void AgreeAddFriend(string arg1) {
        arg1 = GameStringUtils.Replace(LS.Str("file_cs_GameLabelConstant_42"), "xxxx", arg1);
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        ApplicationGlobal.tooltip.TooltipErrorMessage(arg1);
    }

    public void RefuseAddFriend(long playerId, string nickname){
        string msg=GameStringUtils.Replace(LS.Str("file_cs_GameLabelConstant_41"), "xxxx", nickname);
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        ApplicationGlobal.tooltip.TooltipErrorMessage(msg);
    }

    public void AgreedPvp(long arg1) {
        // Gives three notices one second apart, showing 3, 2 and 1. After showing 1 the count
        // reaches 0, so no further Invoke is scheduled.
        pvptime = 3;
        agreeeItem = GlobalData.FriendManager.GetFriendById(arg1);
        CheckPvpTime();
    }
    
    void CheckPvpTime() {
        string[] arr = new string[] { agreeeItem.PlayerName, pvptime.ToString() };
        string val = GameStringUtils.Replace(LS.Str("file_cs_GameLabelConstant_50"), "xxxx", arr);
        AudioManager.Play(AudioEnum.Audio_Tips_Window);//期待你的应战！
        ApplicationGlobal.tooltip.TooltipErrorMessage(val);
        pvptime--;
        if (pvptime > 0){
            Invoke("CheckPvpTime", 1);
        }
    }
    
    public void RefusedPvp(long playerId) {
        FriendItemData friend = GlobalData.FriendManager.GetFriendById(playerId);
        string val = GameStringUtils.Replace(LS.Str("file_cs_GameLabelConstant_51"), "xxxx", friend.PlayerName);
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        ApplicationGlobal.tooltip.TooltipErrorMessage(val);
    }

    public void OnFriendPvpPush(object playerId, object startTime, object endTime)
    {
        pvpitem = GlobalData.FriendManager.GetFriendById((long)playerId);
        // An unknown friend id ends the push with no alert and no timeout.
        if (pvpitem == null) return;
        string descript=GameStringUtils.Replace(LS.Str("file_cs_GameLabelConstant_49"), "xxxx", pvpitem.PlayerName);
        AudioManager.Play(AudioEnum.Audio_Tips_Window);//有人向你发起切磋！
        // the alert is hidden before its button's call, so its refuse sends at once; the timeout goes through RefusePvp
        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(descript, AgreePvp, () => FriendController.Instance.CG_FRIEND_PVP_REFUSE(pvpitem.PlayerId));
        //请求超时后执行
        Invoke("RefusePvp", ((long)endTime - (long)startTime) * 0.001f);
    }

    void RefusePvp()
    {
        // The timeout refuses only while the alert is still showing, so a player who already
        // answered sends nothing more. The times are taken as milliseconds: a push 15000 ms wide
        // refuses after 15 s.
        if (!ApplicationGlobal.alert.Alert.gameObject.activeInHierarchy)
            return;
        FriendController.Instance.CG_FRIEND_PVP_REFUSE(pvpitem.PlayerId);
    }

    void AgreePvp()
    {
        FriendController.Instance.CG_FRIEND_PVP_AGREE(pvpitem.PlayerId);
    }
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Civil.Data.Email;

// Social, each from the main screen: chat, friends, mail, the player's information.
[Collection("game")]
public class SocialTests : IDisposable
{
    readonly GameServerStandIn server = new GameServerStandIn(0);

    /// <summary>
    /// The tables are written before StartGame so the game loads these rows. Requests sent at start
    /// are drained so each test's NextRequest sees only its own.
    /// </summary>
    public SocialTests()
    {
        StartTests.WriteTable("player_icon", new Player_iconData { id = 1, icon_id = 5 });
        StartTests.WriteTable("filter_name_string", new Filter_name_stringData { id = 1, __info = "bad" });
        StartTests.WriteTable("fast_chat", new Fast_chatData { id = 1, contentSelect = "Charge!", __content = "charge", btnContent = "", iconName = "" });
        StartTests.WriteTable("broadcast", new BroadcastData { id = 3, __info = "the gate fell", scope = 1 }, new BroadcastData { id = 4, __info = "{0} took the gate", scope = 1 });
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
        Assert.True(StartTests.StartGame(server));
        while (server.NextRequest(100) != null) { }
    }

    public void Dispose()
    {
        // Teardown runs in order: windows first, then the chat, friend and mail managers, then the
        // game and the server, and the tables last.
        WindowStack.Instance.DestoryAll();
        GlobalData.Chatvo.Dispose();
        GlobalData.FriendManager.Dispose();
        GlobalData.EmailMng.Dispose();
        StartTests.StopGame();
        server.Dispose();
        StartTests.WriteTable("player_icon");
        StartTests.WriteTable("fast_chat");
        // sendTime is static. Left set, it could make the next test's first send fall inside the
        // wait.
        ChatPanel.sendTime = -1f; // the world channel's send wait
        foreach (var table in new[] { "broadcast", "filter_name_string" })
            File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", table + ".bytes"));
        UnityEngine.Resources.UnloadUnusedAssets();
        DATA.Reset();
    }

    static Transform Part(Component root, string name) => ScriptBehaviour.FindTransform(root.transform, name);

    static string Text(Component root, string name) => Part(root, name).GetComponent<UILabel>().text;

    /// <summary>
    /// Opens a window by clicking its main screen entry, as a player does.
    /// </summary>
    static void Open(string entry) => UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton, entry).gameObject);

    [Fact]
    public void ChatShowsAPushedWorldMessageAndSendsOnItsChannel()
    {
        server.Push(new C2021_GC_LEVEL_GET_EXP { level = 10, upgrade = 1 });
        Open("ChatPanel");
        var chat = UnityEngine.Object.FindObjectOfType<ChatPanel>();
        Assert.NotNull(chat);
        ChatWorldController world = null;
        Assert.True(EngineLoop.RunUntil(() => (world = UnityEngine.Object.FindObjectOfType<ChatWorldController>()) != null, 100));

        server.Push(new C2010_GC_CHAT_PUSH { status = 0, icon = 1, sendId = 99, sendName = "Ann", msgContent = "hello", msgType = 0 });
        // The pushed message comes from another player, so it shows in an item's othersMsg label.
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<ChatItem>().Any(i => Text(i, "othersMsg") == "hello"), 100));

        Part(chat, "msgInput").GetComponent<UIInput>().value = "hi all";
        UICamera.Click(Part(chat, "countrySendBtn").gameObject);
        var sent = Assert.IsType<C2010_CG_CHAT_SEND_6305>(server.NextRequest());
        Assert.Equal((byte)ChannelType.ChanenelWorld, sent.msgType);
        Assert.Equal("hi all", sent.msgContent);

        // a filtered word is starred also after an unrelated earlier "b"
        ChatPanel.sendTime = -1f;
        Part(chat, "msgInput").GetComponent<UIInput>().value = "big bad wolf";
        UICamera.Click(Part(chat, "countrySendBtn").gameObject);
        Assert.Equal("big *** wolf", Assert.IsType<C2010_CG_CHAT_SEND_6305>(server.NextRequest()).msgContent);

        // a system message reaches the system tab and the main screen's banner
        UICamera.Click(Part(chat, "systemButton").gameObject);
        // templateModelId picks the broadcast row. Row 3 has no placeholder, so its text shows as
        // written.
        server.Push(new C2010_GC_CHAT_SYSTEM_PUSH { status = 0, templateModelId = 3, valueList = new listValue[0] });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<ChstSystemItem>().Any(i => Text(i, "contentLabel") == "the gate fell"), 100));
        // a player link "id_name" shows the name alone
        server.Push(new C2010_GC_CHAT_SYSTEM_PUSH { status = 0, templateModelId = 4, valueList = new[] { new listValue { type = 1, value = "7_Ann" } } });
        // The value fills the template's {0}, and the line is compared with its full markup.
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<ChstSystemItem>().Any(i => Text(i, "contentLabel") == "[5cfdff][u][url=7_1]Ann[/url][/u][-] took the gate"), 100));
    }

    [Fact]
    public void FriendsShowThePushedListAndAnAcceptedInviteBecomesAFriend()
    {
        Open("FriendPanel");
        var friends = UnityEngine.Object.FindObjectOfType<FriendPanel>();
        Assert.NotNull(friends);
        // Opening the panel requests the friend list first, then the invite list.
        Assert.IsType<C2009_CG_FRIEND_6076>(server.NextRequest());
        Assert.IsType<C2009_CG_FRIEND_ADD_LIST_6092>(server.NextRequest());
        server.Push(new C2009_GC_FRIEND { status = 0, friendList = new[] { new listFriend { playerId = 5, playerName = "Bo", level = 12, vipLevel = 1, icon = 1, onLineType = 1 } } });
        server.Push(new C2009_GC_FRIEND_ADD_LIST { status = 0, friendMsgList = new[] { new listFriendMsg { playerId = 6, playerName = "Cy", icon = 1 } } });
        // The upper limit push sets the friends' maximum, shown later as 2/60. The invites'
        // maximum stays 40.
        server.Push(new C2009_GC_FRIEND_UPPER_LIMIT { upperLimit = 60 });
        FriendNewItemControl bo = null;
        Assert.True(EngineLoop.RunUntil(() => (bo = UnityEngine.Object.FindObjectsOfType<FriendNewItemControl>().FirstOrDefault(f => f.data != null)) != null, 100));
        Assert.Equal("Bo", Text(bo, "Sprite_Name/NameLabel"));
        Assert.Equal(Color.black, Part(bo, "Background").GetComponent<UISprite>().color); // off line
        Assert.Equal("1/40", Text(Part(friends, "InviteSprite"), "NumLabel"));

        UICamera.Click(Part(friends, "InviteButton").gameObject);
        FriendInviteItemControl cy = null;
        Assert.True(EngineLoop.RunUntil(() => (cy = UnityEngine.Object.FindObjectsOfType<FriendInviteItemControl>().FirstOrDefault(f => f.data != null)) != null, 100));
        UICamera.Click(Part(cy, "Button_Accept").gameObject);
        // Accepting sends the inviter's id. The friend joins the list only when the server's AGREE
        // answer arrives.
        Assert.Equal(6, Assert.IsType<C2009_CG_FRIEND_ADD_AGREE_6087>(server.NextRequest()).playerId);
        server.Push(new C2009_GC_FRIEND_ADD_AGREE { status = 0, playerId = 6, playerName = "Cy", level = 3, icon = 1 });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.FriendManager.FriendList.Count == 2, 100));
        Assert.Equal("0/40", Text(Part(friends, "InviteSprite"), "NumLabel"));
        // The accepted invite moves from invites to friends, giving 0/40 and 2/60.
        Assert.Equal("2/60", Text(Part(friends, "FriendSprite"), "NumLabel"));

        // two more invites, all accepted at once
        server.Push(new C2009_GC_FRIEND_ADD_PUSH { status = 0, playerId = 7, playerName = "Dee", icon = 1 });
        server.Push(new C2009_GC_FRIEND_ADD_PUSH { status = 0, playerId = 8, playerName = "Eve", icon = 1 });
        Assert.True(EngineLoop.RunUntil(() => Text(Part(friends, "InviteSprite"), "NumLabel") == "2/40", 100));
        UICamera.Click(Part(Part(friends, "InviteSprite"), "AcceptButton").gameObject);
        // One request accepts all pending invites. The AGREE_ALL push then brings both new
        // friends, giving 4/60, and the invites are cleared.
        Assert.IsType<C2009_CG_FRIEND_APPLY_AGREE_ALL_6124>(server.NextRequest());
        server.Push(new C2009_GC_FRIEND_APPLY_AGREE_ALL { status = 0 });
        server.Push(new C2009_GC_FRIEND_AGREE_ALL { status = 0, friendList = new[] { new listFriend { playerId = 7, playerName = "Dee", level = 2, icon = 1 }, new listFriend { playerId = 8, playerName = "Eve", level = 2, icon = 1 } } });
        Assert.True(EngineLoop.RunUntil(() => Text(Part(friends, "FriendSprite"), "NumLabel") == "4/60", 100));
        Assert.Equal("0/40", Text(Part(friends, "InviteSprite"), "NumLabel"));

        // removing the chosen friend: confirmed, sent, gone
        UICamera.Click(Part(friends, "FriendButton").gameObject);
        EngineLoop.Run(2);
        UICamera.Click(Part(friends, "Button_Delete").gameObject);
        // Deleting asks for confirmation. SecondButton confirms and sends the remove request.
        UICamera.Click(ScriptBehaviour.FindTransform(ApplicationGlobal.alert.Alert.transform, "SecondButton").gameObject);
        long removed = Assert.IsType<C2009_CG_FRIEND_REMOVE_6096>(server.NextRequest()).playerId;
        // The friend leaves the list only with the server's answer, taking the count from 4 to 3.
        server.Push(new C2009_GC_FRIEND_REMOVE { status = 0, playerId = removed });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.FriendManager.FriendList.Count == 3, 100));
    }

    [Fact]
    public void AFriendsDuelIsSentAndAChallengeIsAcceptedFromTheMainScreensAlert()
    {
        Open("FriendPanel");
        var friends = UnityEngine.Object.FindObjectOfType<FriendPanel>();
        // Requests sent on opening the panel are drained, so the next one read is the duel.
        while (server.NextRequest(100) != null) { }
        server.Push(new C2009_GC_FRIEND { status = 0, friendList = new[] { new listFriend { playerId = 5, playerName = "Bo", level = 12, icon = 1, onLineType = 0 } } });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<FriendNewItemControl>().Any(f => f.data != null), 100));
        UICamera.Click(Part(friends, "FriendButton").gameObject);
        EngineLoop.Run(95); // a duel click waits 3 s after the last
        UICamera.Click(Part(friends, "Button_Fight").gameObject);
        Assert.Equal(5, Assert.IsType<C2009_CG_FRIEND_PVP_6099>(server.NextRequest()).playerId);

        // A challenge from friend 5 shows on the main screen's alert. SecondButton accepts it, and
        // each answer sends its request with the challenger's id.
        server.Push(new C2009_GC_FRIEND_PVP_PUSH { playerId = 5, startTime = 0, endTime = 10000 });
        EngineLoop.Run(10);
        UICamera.Click(ScriptBehaviour.FindTransform(ApplicationGlobal.alert.Alert.transform, "SecondButton").gameObject);
        Assert.Equal(5, Assert.IsType<C2009_CG_FRIEND_PVP_AGREE_6105>(server.NextRequest()).playerId);

        // another challenge, refused with the alert's other button
        server.Push(new C2009_GC_FRIEND_PVP_PUSH { playerId = 5, startTime = 0, endTime = 10000 });
        EngineLoop.Run(10);
        UICamera.Click(ScriptBehaviour.FindTransform(ApplicationGlobal.alert.Alert.transform, "FirstButton").gameObject);
        Assert.Equal(5, Assert.IsType<C2009_CG_FRIEND_PVP_REFUSE_6110>(server.NextRequest()).playerId);
    }

    [Fact]
    public void MailListsThePushedMailsAndAClaimSendsItsRequest()
    {
        // The bag keeps state at its default while the note has state 1, so only the bag counts as
        // unread.
        var bag = new listEmail { emailId = 21, title = "Gift", content = "for you", addresser = "GM", sendTime = 1700000000000, goodsList = new[] { new listItemModelId { itemModelId = 2001, num = 3 } } };
        var note = new listEmail { emailId = 22, title = "Hello", content = "hi", addresser = "GM", sendTime = 1700000001000, state = 1, goodsList = new listItemModelId[0] };
        server.Push(new C2029_GC_EMAIL_LIST { emailList = new[] { bag, note } });
        var main = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
        // The bag is unread, so the main screen's mail hint shows.
        Assert.True(EngineLoop.RunUntil(() => Part(main, "emailRedHint").gameObject.activeSelf, 100));
        Open("EmailPanel");
        var mail = UnityEngine.Object.FindObjectOfType<EmailPanel>();
        Assert.NotNull(mail);
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<EmailItem>().Length == 2, 100));

        // nothing selected: the read button sends nothing
        UICamera.Click(Part(mail, "ButtonRead").gameObject);
        Assert.Null(server.NextRequest(200));

        var gift = UnityEngine.Object.FindObjectsOfType<EmailItem>().Single(i => i.Properties.Guid == 21);
        UICamera.Click(gift.gameObject);
        // Selecting an unread mail sends a read. It goes through the delete request, with opType
        // telling the two apart.
        var read = Assert.IsType<C2029_CG_EMAIL_DELETE_8104>(server.NextRequest());
        Assert.Equal((int)EmailOpType.Read, read.opType);
        Assert.Equal("for you", Text(mail, "LabelContent_Goods"));
        server.Push(new C2029_GC_EMAIL_DELETE { status = 0, emailId = 21, opType = (int)EmailOpType.Read });
        // The hint goes off only with the server's answer to the read, as the note was already
        // read.
        Assert.True(EngineLoop.RunUntil(() => !Part(main, "emailRedHint").gameObject.activeSelf, 100));

        // With the gift read and still selected, the same button now claims it, sending a Delete
        // for mail 21.
        UICamera.Click(Part(mail, "ButtonRead").gameObject);
        var claim = Assert.IsType<C2029_CG_EMAIL_DELETE_8104>(server.NextRequest());
        Assert.Equal(21, claim.emailId);
        Assert.Equal((int)EmailOpType.Delete, claim.opType);
        server.Push(new C2029_GC_EMAIL_DELETE { status = 0, emailId = 21, opType = (int)EmailOpType.Delete });
        // The mail leaves the list with the server's answer, leaving one row.
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<EmailItem>().Length == 1, 100));

        // a refresh: the rows follow the mails now held
        var fresh = new listEmail { emailId = 23, title = "News", content = "", addresser = "GM", sendTime = 1700000002000, goodsList = new listItemModelId[0] };
        // A refresh replaces the rows with the mails it holds, so only 23 remains.
        server.Push(new C2029_GC_EMAIL_REFRESH { emailList = new[] { fresh } });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<EmailItem>().Select(i => i.Properties.Guid).SequenceEqual(new long[] { 23 }), 100));
        // read elsewhere: the next refresh shows it read, and a click sends no read
        var row = UnityEngine.Object.FindObjectOfType<EmailItem>();
        // SpriteTip marks the row as unread.
        Assert.True(Part(row, "SpriteTip").gameObject.activeSelf);
        server.Push(new C2029_GC_EMAIL_REFRESH { emailList = new[] { new listEmail { emailId = 23, title = "News", content = "", addresser = "GM", sendTime = 1700000002000, state = 1, goodsList = new listItemModelId[0] } } });
        Assert.True(EngineLoop.RunUntil(() => !Part(row, "SpriteTip").gameObject.activeSelf, 100));
        // Requests from the refresh are drained, so the null that follows shows the click itself
        // sent nothing.
        while (server.NextRequest(100) != null) { }
        UICamera.Click(row.gameObject);
        Assert.Null(server.NextRequest(100));
    }

    [Fact]
    public void ThePlayersInformationShowsHimAndARenameReachesTheMainScreen()
    {
        // Level, settings and diamond are pushed before the panel opens, and the panel shows them
        // when it opens.
        server.Push(new C2021_GC_LEVEL_INFO { level = 7, currExp = 30, levelExp = 120 });
        server.Push(new C2026_GC_SETTING { setting = "True,False,True" });
        server.Push(new C2001_GC_UPDATE_DIAMOND { diamond = 100 });
        EngineLoop.Run(5);
        Open("PlayerInformationPanel");
        var info = UnityEngine.Object.FindObjectOfType<PlayerInformationPanel>();
        Assert.NotNull(info);
        Assert.Equal(GlobalData.PlayerVo.playerId.ToString(), Text(info, "Label_Id"));
        Assert.Equal("7", Text(info, "Label_Level"));
        // currExp over levelExp gives 30/120.
        Assert.Equal("30/120", Text(info, "Label_ExpPercent"));

        UICamera.Click(Part(info, "Button_NameEditor").gameObject);
        Part(info, "Input_Name").GetComponent<UIInput>().value = "Hero";
        UICamera.Click(Part(info, "Button_Editor").gameObject);
        // The rename sends the new name. The labels change only with the server's answer.
        Assert.Equal("Hero", Assert.IsType<C2001_CG_PLAYER_UPDATE_NAME_121>(server.NextRequest()).playerName);
        server.Push(new C2001_GC_PLAYER_UPDATE_NAME { playerId = GlobalData.PlayerVo.playerId, name = "Hero" });
        var main = UnityEngine.Object.FindObjectOfType<MainUIPanel>();
        Assert.True(EngineLoop.RunUntil(() => Text(main, "playerNameLabel") == "Hero", 100));
        Assert.Equal("Hero", Text(info, "Label_Name"));

        // the sound switch starts from the settings (on): one click turns it off
        UICamera.Click(Part(info, "Sprite_Sound").gameObject);
        Assert.False(GlobalData.SettingVo.IsOpenSound);

        // closing removes the panel's listeners
        UICamera.Click(Part(info, "Button_Back").gameObject);
        Assert.False(WindowStack.Instance.IsWindowExist(WindowResId.PlayerInformationPanel));
        // Renames still reach the main screen after the panel is gone.
        server.Push(new C2001_GC_PLAYER_UPDATE_NAME { playerId = GlobalData.PlayerVo.playerId, name = "Hero2" });
        Assert.True(EngineLoop.RunUntil(() => Text(main, "playerNameLabel") == "Hero2", 100));
    }

    [Fact]
    public void APickedFriendGetsAPrivateMessageAndAQuickMessageGoesOut()
    {
        server.Push(new C2021_GC_LEVEL_GET_EXP { level = 10, upgrade = 1 });
        // The friend list is filled before the chat opens, so the private tab can offer Bo.
        server.Push(new C2009_GC_FRIEND { status = 0, friendList = new[] { new listFriend { playerId = 5, playerName = "Bo", icon = 1, onLineType = 0 } } });
        Assert.True(EngineLoop.RunUntil(() => GlobalData.FriendManager.FriendList.Count == 1, 100));
        Open("ChatPanel");
        var chat = UnityEngine.Object.FindObjectOfType<ChatPanel>();
        UICamera.Click(Part(chat, "privateButton").gameObject);
        var secret = UnityEngine.Object.FindObjectOfType<ChatPrivateController>();
        Assert.NotNull(secret);
        UICamera.Click(Part(secret, "Button").gameObject);
        Transform bo = null;
        // The friend's row is named by his player id, 5.
        Assert.True(EngineLoop.RunUntil(() => (bo = Part(secret, "5")) != null, 50));
        UICamera.Click(bo.gameObject);
        // Picking him makes him the private channel, with his name as its label.
        Assert.Equal("Bo", Text(secret, "LabelChannel"));
        Part(secret, "Input_Msg").GetComponent<UIInput>().value = "psst";
        UICamera.Click(Part(secret, "Button_Send").gameObject);
        var whisper = Assert.IsType<C2010_CG_CHAT_CRYPTOLALIA_6308>(server.NextRequest());
        Assert.Equal(5, whisper.playerId);
        Assert.Equal("psst", whisper.msgContent);

        UICamera.Click(Part(chat, "worldButton").gameObject);
        UICamera.Click(Part(chat, "quickSpriteBtn").gameObject);
        ChatQuickSelectItem quick = null;
        Assert.True(EngineLoop.RunUntil(() => (quick = UnityEngine.Object.FindObjectOfType<ChatQuickSelectItem>()) != null, 50));
        Assert.Equal("Charge!", Text(quick, "infoLabel"));
        UICamera.Click(Part(quick, "sendBtn").gameObject);
        // The quick message sends its fast_chat row's id, 1, not its text.
        Assert.Equal(1, Assert.IsType<C2010_CG_SEND_FAST_CHAT_6311>(server.NextRequest()).modelId);
    }

    [Fact]
    public void ANameInChatOffersAPrivateChatAddingAFriendAndHisStrategos()
    {
        Open("ChatPanel");
        server.Push(new C2010_GC_CHAT_PUSH { status = 0, icon = 1, sendId = 77, sendName = "Dee", msgContent = "yo", msgType = 0 });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<ChatItem>().Length > 0, 100));
        // the name in his message, clicked: its link opens the menu
        var name = UnityEngine.Object.FindObjectsOfType<ChatOpenURLOnClick>().Single(n => n.gameObject.activeInHierarchy && n.GetComponent<UILabel>().text.Contains("Dee")).gameObject;
        UICamera.Click(name);
        var select = UnityEngine.Object.FindObjectOfType<ChatSelectPanel>();
        Assert.NotNull(select);
        UICamera.Click(Part(select, "addFriendBtn").gameObject);
        // Adding sends the sender's id taken from the chat message, 77.
        Assert.Equal(77, Assert.IsType<C2009_CG_FRIEND_ADD_6084>(server.NextRequest()).playerId);

        UICamera.Click(name);
        select = UnityEngine.Object.FindObjectOfType<ChatSelectPanel>();
        UICamera.Click(Part(select, "privateChatBtn").gameObject);
        ChatPrivateController secret = null;
        Assert.True(EngineLoop.RunUntil(() => (secret = UnityEngine.Object.FindObjectOfType<ChatPrivateController>()) != null && Text(secret, "LabelChannel").StartsWith("Dee"), 100));
        Part(secret, "Input_Msg").GetComponent<UIInput>().value = "hey";
        UICamera.Click(Part(secret, "Button_Send").gameObject);
        Assert.Equal(77, Assert.IsType<C2010_CG_CHAT_CRYPTOLALIA_6308>(server.NextRequest()).playerId);

        // looking at him: his strategos, as the server sends them
        StartTests.WriteTable("strategos", new StrategosData { id = 11, __name = "Sun", __info = "", attributes = "", attack_growth = "", defense_growth = "", active_skills = "" });
        DATA.Reset();
        try
        {
            UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<ChatPanel>(), "worldButton").gameObject); // back to his message
            name = UnityEngine.Object.FindObjectsOfType<ChatOpenURLOnClick>().First(n => n.gameObject.activeInHierarchy && n.GetComponent<UILabel>().text.Contains("Dee")).gameObject;
            UICamera.Click(name);
            UICamera.Click(Part(UnityEngine.Object.FindObjectOfType<ChatSelectPanel>(), "lookBtn").gameObject);
            var look = UnityEngine.Object.FindObjectOfType<FriendStrategosPanel>();
            Assert.NotNull(look);
            Assert.Equal(77, Assert.IsType<C2009_CG_FRIEND_DETAIL_6119>(server.NextRequest()).playerId);
            var his = new listStrategos { strategosId = 11, level = 7, star = 2, sword = 900, attrList = new listAttr[0], equipList = new listStrategosEquip[0], skillList = new listStrategosSkill[0], cardList = new listEmbattleCard[0], holdCardList = new listEmbattleCard[0] };
            server.Push(new C2009_GC_FRIEND_DETAIL { status = 0, playerId = 77, strategosList = new[] { his } });
            // The name comes from the strategos table row for id 11. The power comes from the
            // answer's sword, 900.
            Assert.True(EngineLoop.RunUntil(() => Text(look, "Name_Label") == "Sun", 100));
            Assert.Equal("900", Text(look, "LabelPower"));
            Assert.Empty(GlobalData.Strategosvo.StrategosDictionary); // not the player's own
        }
        finally
        {
            File.Delete(Path.Combine(UnityEngine.Resources.Root, "Data", "strategos.bytes"));
            GlobalData.Strategosvo.IsFriend = false; // as the player's own strategos window leaves it
        }
    }

    [Fact]
    public void WithNoFriendsTheServersSuggestionsShowAndASearchFindsAPlayer()
    {
        Open("FriendPanel");
        var friends = UnityEngine.Object.FindObjectOfType<FriendPanel>();
        while (server.NextRequest(100) != null) { }
        // Suggestions come on request, and each Add sends the suggested player's id.
        UICamera.Click(Part(friends, "IntroduceButton").gameObject);
        Assert.IsType<C2009_CG_FRIEND_RECOMMEND_6078>(server.NextRequest());
        server.Push(new C2009_GC_FRIEND_RECOMMEND { status = 0, recommendFriendList = new[] { new listFriend { playerId = 8, playerName = "Eve", level = 9 } } });
        FriendIntroduceControl eve = null;
        Assert.True(EngineLoop.RunUntil(() => (eve = UnityEngine.Object.FindObjectsOfType<FriendIntroduceControl>().FirstOrDefault(c => c.data != null)) != null, 100));
        Assert.Equal("Eve", Text(eve, "Label_name"));
        UICamera.Click(Part(eve, "Button_Add").gameObject);
        Assert.Equal(8, Assert.IsType<C2009_CG_FRIEND_ADD_6084>(server.NextRequest()).playerId);

        // The search reads the Input under IntroduceContainer. Its result shows among the same
        // FriendIntroduceControl rows and is matched by id 9.
        Part(friends, "IntroduceContainer").Find("Input").GetComponent<UIInput>().value = "Fay";
        UICamera.Click(Part(friends, "FindButton").gameObject);
        Assert.Equal("Fay", Assert.IsType<C2009_CG_FRIEND_FIND_6117>(server.NextRequest()).playerName);
        server.Push(new C2009_GC_FRIEND_FIND { status = 0, friendList = new[] { new listFriend { playerId = 9, playerName = "Fay" } } });
        Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectsOfType<FriendIntroduceControl>().Any(c => c.data is FriendItemData f && f.PlayerId == 9), 100));
    }
}

/*
 * A singleton that links the game to a native platform SDK through SDKPlatformBridge. Outgoing
 * calls go through sdkCallMethod by method name, and the public On-prefixed methods take string
 * answers. Initialize subscribes Messenger events and registers CDN with TimerTaskManager. OnCDN
 * stores the launch URL and broadcasts, which starts a WWW fetch whose JSON fills the resource
 * URL, notice and server list, or shows an app-update prompt. Server and notice requests later
 * turn those stored strings into GlobalData login state and the notice window. Login falls back to
 * a local account when the native call returns false, and logout resets player and login data.
 */
using System;
using System.Collections.Generic;
using Civil.Data.Login;
using Civil.Protocol;
using Config;
using SimpleJson;
using UnityEngine;

[CustomLuaClass]
public partial class SDKClass : SingletonMono<SDKClass>
{
    /// <summary>
    /// Initialize renames the GameObject to this value.
    /// </summary>
    private const string GAME_OBJECT_NAME = "Sdk";
	/// <summary>
	/// PlayerPrefs key for userName: Login saves it and Initialize reads it back.
	/// </summary>
	private const string SAVE_USER_NAME_ID_KEY = "UserNameId";
    /// <summary>
    /// PlayerPrefs key for the last server id, written by Notice only while no value is stored.
    /// </summary>
    private const string SAVE_LAST_LOGIN_SETVER = "lastServerId";
    private static Logger _logger;
    public string userName = string.Empty;
    private Boolean showUserEdit = true;
    /// <summary>
    /// level, userVipLevel and userId start at -1, and OnLogout sets them back to -1.
    /// </summary>
    private Int32 level = -1;
    private Int32 userVipLevel = -1;
    private Int64 userId = -1;
    /// <summary>
    /// The appupdate object from the launch data, kept so appUpdateAction can send it to the native
    /// side and show its content again.
    /// </summary>
    private SimpleJson.JsonObject appUdata;

    /// <summary>
    /// The logger is created lazily on first use and then cached in the static field.
    /// </summary>
    private static Logger logger
    {
        get
        {
            if (_logger == null)
            {
                _logger = SingletonMono<LoggerFactory>.Instance.GetLogger(typeof(SDKClass));
            }
            return _logger;
        }
    }

    ///<summary>
    ///当前活动地址 -- 用于登陆游戏后获取服務器列表
    ///</summary>
    public string LauchRequestUrl { get; private set; }

    private String serverResUrl;
    private String notice;
    ///<summary>
    ///服务器资源地址
    ///</summary>    
    public String ServerResUrl
    {
        get
        {
            return serverResUrl;
        }

        // Besides storing the URL, the setter builds a platform folder path for Android or iPhone
        // that is only logged; on other platforms it stays null.
        private set
        {
            serverResUrl = value;
            string servicePath = null;
            if (Application.platform == RuntimePlatform.Android)
            {
                servicePath = serverResUrl + "Andorid/";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                servicePath = serverResUrl + "IOS/";
            }
            logger.Debug($"Setting service URL :{servicePath}");
        }
    }

    ///<summary>
    /// 服务器列表
    ///</summary>
    private String serverlist;
    /// <summary>
    /// Filled by OnUserInterface from name:value pairs and read by IsOpenUserInterface.
    /// </summary>
    private Dictionary<string, string> openUserInterface = new Dictionary<string,string>();

    public override void Initialize()
    {
        base.Initialize();

        gameObject.name = GAME_OBJECT_NAME;
        Messenger.AddListener(SDKEvent.sdk_login.ToString(), Login);
        Messenger.AddListener<bool>(RoleEvent.levelup.ToString(), OnLevelup);
        Messenger.AddListener(SDKEvent.sdk_select_server.ToString(), OnSelectServer);
        Messenger.AddListener(SDKEvent.sdk_get_servers.ToString(),Servers);
        Messenger.AddListener(SDKEvent.sdk_get_notices.ToString(),Notice);
        Messenger.AddListener(SDKEvent.sdk_get_server_url_callback.ToString(), LoadLaunchData);

        ///<summary>
        ///退出
        ///</summary>
        Messenger.AddListener(PlayerInformationEvent.pie_Exit_Game.ToString(), Exit);
        // The numeric protocol id is subscribed as a string, like the named events.
        Messenger.AddListenerProtocol(20248100.ToString(), VIP_UPGRADE);
        Messenger.AddListener(SDKEvent.sdk_switch_account.ToString(), SwitchAccount);

        // CDN asks the native side for the launch URL; the answer arrives in OnCDN, which starts
        // the launch-data chain.
        TimerTaskManager.Instance.Register(CDN, 0.5f);

        // Restores the last local id so the fallback login can reuse it.
        userName = PlayerPrefs.GetString(SAVE_USER_NAME_ID_KEY);
        if (userName == null)
        {
            userName = string.Empty;
        }
        
        logger.Debug("sdk start");
        sdkCallMethod("OnStart");
    }

    private void LateUpdate()
    {
        // Escape and Home presses are forwarded as their KeyCode integer. Escape is checked first
        // when both happen in one frame.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            sdkCallMethod("OnKeyDown", (int)KeyCode.Escape);
        }
        else if (Input.GetKeyDown(KeyCode.Home))
        {
            sdkCallMethod("OnKeyDown", (int)KeyCode.Home);
        }
    }

    /// <summary>
    /// Selecting a server and the VIP protocol message both route to OnLevelup with false.
    /// </summary>
    private void OnSelectServer()
    {
        OnLevelup(false);
    }

    private void VIP_UPGRADE(object val)
    {
		OnLevelup (false); 
    }

    /// <summary>
    /// Removes the event and protocol handlers listed below when the singleton is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        Messenger.RemoveListener(SDKEvent.sdk_login.ToString(), Login);
        Messenger.RemoveListener(SDKEvent.sdk_get_servers.ToString(),Servers);
        Messenger.RemoveListener(SDKEvent.sdk_get_notices.ToString(), Notice);
        Messenger.RemoveListener(SDKEvent.sdk_get_server_url_callback.ToString(), LoadLaunchData);

        Messenger.RemoveListener<bool>(RoleEvent.levelup.ToString(), OnLevelup);
        Messenger.RemoveListener(SDKEvent.sdk_select_server.ToString(), OnSelectServer);
        Messenger.RemoveListener(PlayerInformationEvent.pie_Exit_Game.ToString(), Exit);
        Messenger.RemoveListenerProtocol(20248100.ToString(), VIP_UPGRADE);
    }

    /// <summary>
    /// Logs the text and overwrites the static stringToEdit, whereas Messeage appends to it with a
    /// newline.
    /// </summary>
    public void messgae(string str)
    {
        UnityEngine.Debug.Log(str);
        stringToEdit = str;
    }

    public void Login()
    {
        // sdkCallMethod returns the bridge's result. On false, a local login is built with
        // platform 0 and userName as both id and token, saved, and passed through OnLogin as the
        // same JSON shape a native login sends.
        if(!sdkCallMethod("OnLogin"))
        {
			GlobalData.LoginVo.Platform =0;
			GlobalData.LoginVo.Userid = userName;
			GlobalData.LoginVo.AuthKey = userName;
			showUserEdit = false;
			
		   JsonObject json = new JsonObject();
			json ["channel"] = GlobalData.LoginVo.Platform;
			json ["userid"] = GlobalData.LoginVo.Userid;
			json ["access_token"] = GlobalData.LoginVo.AuthKey;
			string jonStr = json.ToString ();
            PlayerPrefs.SetString(SAVE_USER_NAME_ID_KEY, userName);
			OnLogin (jonStr);
        }
    }

    public void OnOtherParams(string jsonStr)
    {
        // Empty input is ignored. A parse failure or non-object JSON is only logged, and only
        // persistentDataPath is read.
        if (jsonStr == null || jsonStr.Equals(string.Empty))
            return;
        object obj = null;
        try
        {
            obj = SimpleJson.SimpleJson.DeserializeObject(jsonStr);

            SimpleJson.JsonObject json = (SimpleJson.JsonObject)obj;
            if (json.ContainsKey("persistentDataPath"))
            {
                ResPath.PersistentDataPath = json["persistentDataPath"].ToString();
            }

        }
        catch (Exception et)
        {
            Debug.Log("OnOtherParam " + et.ToString());
        }
    }

    public void OnLogin(string content){
        messgae("登录成功 sdkclass    " + content);
        
        // The JSON needs channel, userid and access_token, and nothing here catches a failure, so
        // a non-numeric channel throws. sdk_login_callback is broadcast only after LoginVo is
        // filled.
        SimpleJson.JsonObject json = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(content);

        GlobalData.LoginVo.Platform = int.Parse(json["channel"].ToString());
        GlobalData.LoginVo.Userid = json["userid"].ToString();
        GlobalData.LoginVo.AuthKey = json["access_token"].ToString();
		logger.Debug("sdk set servername, id:" + GlobalData.LoginVo.Userid + " servername:" + GlobalData.LoginVo.LastServerName);
        Messenger.Broadcast(SDKEvent.sdk_login_callback.ToString());
    }

    public void LocalNotification()
    {
        SimpleJson.JsonObject json = new SimpleJson.JsonObject();

        sdkCallMethod("OnLocalNotification", 0, json.ToString());
    }

    public void Pay(string money, int rechargeId)
    {
        string roleName = GlobalData.PlayerVo.playerName;
        if (string.IsNullOrEmpty(roleName))
        {
            roleName = string.Empty;
        }
        //防止中文乱码
        var dic = (Dictionary<int, object>)DATA.GetItemsByFilename("recharge");
        string productId = string.Empty;
        string productName = string.Empty;
        if(dic.ContainsKey(rechargeId))
        {
            RechargeData data = (RechargeData)dic[rechargeId];
            if(!string.IsNullOrEmpty(data.product) && !data.product.Equals("-"))
            {
                productId = data.product;
                productName = LS.StrWithCharp(data.name);
            }
        }

        SimpleJson.JsonObject json = new SimpleJson.JsonObject();
        json["money"] = money;
        json["id"] = rechargeId.ToString();
        json["productId"] = productId;
        json["productName"] = productName;
        json["userId"] = GlobalData.PlayerVo.playerId;
        json["userName"] = roleName;
        //服务器不能用于传之前的登录接口对应的服务器ID和服务器名
        json["serverId"] = GlobalData.LoginVo.LastServerId;
        json["serverName"] = GlobalData.LoginVo.LastServerName;
        sdkCallMethod("OnPay", json.ToString());
    }

    public void OnPay(string content){
        messgae("支付成功 sdkclass    "+content);
    }

    public void CDN()
    {
        sdkCallMethod("OnCDN");
    }

    public void OnCDN(string content){
        messgae("LauchReqiestUrl  " + content);
        LauchRequestUrl = content;
        Messenger.Broadcast (SDKEvent.sdk_get_server_url_callback.ToString());
    }

    /// <summary>The launch request's answer (cdnurl, notice, servers, or appupdate) is read; its notices then show.</summary>
    private void LoadLaunchData()
    {
        StartCoroutine(FetchLaunchData());
    }

    /// <summary>
    /// Only when the request has no error and OnLaunchData accepts the text is sdk_get_notices
    /// broadcast; its Notice handler then shows the stored notice.
    /// </summary>
    private System.Collections.IEnumerator FetchLaunchData()
    {
        WWW www = new WWW(LauchRequestUrl);
        yield return www;
        if (string.IsNullOrEmpty(www.error) && OnLaunchData(www.text))
            Messenger.Broadcast(SDKEvent.sdk_get_notices.ToString());
    }

    public void Servers()
    {
        // Passes the server list stored by OnLaunchData. Before that it is null, which OnServer
        // treats as "[]".
        OnServer(serverlist);
    }

    // 选服回调
    public void OnServer(string content)
    {
        GlobalData.LoginVo.IsLinkedSDK = true;
        if (content == null || content.Equals(string.Empty))
        {
            content = "[]";
        }
        messgae("选服列表 sdkclass    " + content);

        // Each entry needs status, zonename, zoneid, ip and port, and tip is optional. zoneid is
        // parsed as a short, and a repeated zoneid replaces the earlier entry.
        SimpleJson.JsonArray json = (SimpleJson.JsonArray)SimpleJson.SimpleJson.DeserializeObject(content);

        GlobalData.LoginVo.ServersList.Clear();

        for (int i = 0; i < json.Count; i++)
        {
			SimpleJson.JsonObject obj = (SimpleJson.JsonObject)json[i];
            LoginVO.ServerList sl = new LoginVO.ServerList();
			sl.Status = int.Parse(obj["status"].ToString());
			sl.name = obj["zonename"].ToString();
			sl.serverId = short.Parse(obj["zoneid"].ToString());
			sl.Ip = obj["ip"].ToString();
			sl.port = int.Parse(obj["port"].ToString());
            if (obj.ContainsKey("tip"))
            {
                sl.tip = obj["tip"].ToString();
            }

            if (GlobalData.LoginVo.ServersList.ContainsKey(sl.serverId))
            {
                GlobalData.LoginVo.ServersList[sl.serverId] = sl;
            }
            else
            {
                GlobalData.LoginVo.ServersList.Add(sl.serverId, sl);
            }
        }

        // SDKServersList is rebuilt as an array of the dictionary's values in its enumeration
        // order.
        GlobalData.LoginVo.SDKServersList = new LoginVO.ServerList[GlobalData.LoginVo.ServersList.Count];
        int serveriIndex = 0;
        foreach (var server in GlobalData.LoginVo.ServersList)
        {
            GlobalData.LoginVo.SDKServersList.SetValue(server.Value,serveriIndex++);
        }

        //选服回调
        Messenger.Broadcast(SDKEvent.sdk_login_servers_callback.ToString());
    }

    public void Notice()
    {
        // The last server id is stored only when nothing is saved yet and the id is above zero.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(SAVE_LAST_LOGIN_SETVER))
            && GlobalData.LoginVo.LastServerId > 0)
        {
            PlayerPrefs.SetString(SAVE_LAST_LOGIN_SETVER, GlobalData.LoginVo.LastServerId.ToString());
        }

        if (!string.IsNullOrEmpty(notice))
        {
            OnNotice(notice);
        }
        // Clearing notice means each launch answer's notice opens at most once.
        notice = null;
    }

    //SDK用户中心功能是否开启
    public void OnUserInterface(string s)
    {
        openUserInterface.Clear();
        // Input is comma-separated name:value pairs, so "a:1,b:0" gives two entries. Entries
        // without a colon are skipped, text after a second colon is ignored, and a repeated name
        // throws from Dictionary.Add.
        string[] items = s.Split(new char[]{','});
        for (int i = 0, count = items.Length; i < count; i++)
        {
            string[] pair = items[i].Split(new char[]{':'});
            if (pair.Length >= 2)
                openUserInterface.Add(pair[0], pair[1]);
        }
    }

    public bool IsOpenUserInterface(string name)
    {
        if (name != null && !name.Equals(string.Empty) && openUserInterface.ContainsKey(name))
        {
            // Only the exact value "1" counts as open; a null, empty or unknown name gives false.
            return openUserInterface[name].ToString().Equals("1");
        }
        return false;
    }

    // 公告界面回调
    public void OnNotice(string content)
    {
        messgae("游戏公告列表 sdkclass    " + content);
        // 如果公告列表是空的，或者公告内容是空，那么不打开公告界面
        if (string.IsNullOrEmpty(content))
            return;

        // Empty content, a null parse or an empty array returns without opening the window.
        // Otherwise the array is kept in GlobalData.NoticeJson and handed to NoticePanel.
        object obj = SimpleJson.SimpleJson.DeserializeObject(content);
        if (obj == null)
            return;

        JsonArray json = (JsonArray)obj;
        if (json == null || json.Count < 1)
            return;

        GlobalData.NoticeJson = json;
        NoticePanel noticePanel;
        noticePanel = WindowStack.Instance.OpenWindow(WindowResId.NoticePanel) as NoticePanel;
        noticePanel.SetData(json);
    }

    //登出
    public void Logout()
    {
        sdkCallMethod("OnLogout");
    }

    public void SwitchAccount()
    {
          // Each user-interface wrapper passes its own integer to OnUserInterface: 4 here, 1, 2, 3
          // and 5 below, and 10000 for the app-update prompt.
          sdkCallMethod("OnUserInterface", 4, string.Empty);
    }


    public void OnLogout(string content)
    {
        messgae("登出返回 sdkclass    " + content);
        // Clears request flags and player and login data. It then enters the login scene, or, if
        // already there, reactivates SelectServerPanel found by its hierarchy path.
        PlayerModel.Instance.isRequest = false;
        CruciataModel.Instance.isRequest = false;
        level = -1;
        userVipLevel = -1;
        userId = -1;

        GlobalData.ResetPlayer();
        GlobalData.ResetLogin();
        if (ApplicationGlobal.gameController.sceneDefinition != SceneDefinition.sdLogin)
        {
            ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdLogin, null, LoadType.ltNormal);
        }
        else
        {
            GameObject userEdit = GameObject.Find("UI Root/Container/SelectServerPanel");
            if (userEdit != null)
                userEdit.SetActive(true);
        }
    }



    public void Exit()
    {
        logger.Debug("sdk exit");
        sdkCallMethod("OnExit");
    }

    //论坛
    public void BBS()
    {
        sdkCallMethod("OnUserInterface", 1, string.Empty);
    }

    //用户中心
    public void UserCenter()
    {
        sdkCallMethod("OnUserInterface", 2, string.Empty);
    }

    //Gm中心
    public void GM()
    {
        sdkCallMethod("OnUserInterface", 3, string.Empty);
    }

    //分享
    public void Share()
    {
        sdkCallMethod("OnUserInterface", 5, string.Empty);
    }

    public void OnExit(string content){
        messgae("退出游戏返回 sdkclass    "+content);
        // The application quits only after the native side answers the exit call.
        Application.Quit();
    }

    static string stringToEdit = string.Empty;
    internal static void Messeage(string p)
    {
        stringToEdit += p+"\n";
    }

    public Boolean OnLaunchData(string centent)
    {

        // With an appupdate key, only the update prompt is shown and false stops the notice
        // broadcast. Otherwise cdnurl, notice and servers must all be present. Any exception, such
        // as a bad parse or a missing field, shows a retry alert and returns false.
        try
        {
            SimpleJson.JsonObject json = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(centent);
            if (json.ContainsKey("appupdate"))
            {
                appUdata = (SimpleJson.JsonObject)json["appupdate"];
                ApplicationGlobal.alert.Alert.ShowSingleButtonWin(appUdata["content"].ToString(), appUpdateAction);
                return false;
            }
            else
            {
                ServerResUrl = json["cdnurl"].ToString();
                notice = json["notice"].ToString();

                object serversObj = json["servers"];
                // The servers value is kept as JSON text for OnServer to parse later.
                serverlist = serversObj.ToString();
            }
        }
        catch
        {
            ApplicationGlobal.alert.Alert.ShowSingleButtonWin(LS.StrFromXml("login_networkbusy_retry"));
            return false;
        }

        return true;
    }

    private void appUpdateAction()
    {
        // The prompt's button sends the update object with code 10000 and shows the same prompt
        // again with itself as callback, so the dialog returns after each press.
        sdkCallMethod("OnUserInterface", 10000, appUdata.ToString());
        ApplicationGlobal.alert.Alert.ShowSingleButtonWin(appUdata["content"].ToString(), appUpdateAction);
    }
    //原生方法回调
    private bool sdkCallMethod(string methodName, params object[] args)
    {
        logger.Debug("call native method : " + methodName);
        // The bridge's boolean result is returned unchanged; Login uses it to choose the local
        // fallback.
        return SDKPlatformBridge.SDKCallMethod(methodName, args);
    }

    void OnApplicationFocus(bool state)
    {
        // The focus state is forwarded to the native side as a bool.
        if(state)
        {
            sdkCallMethod("OnFocus", true);
        }
        else
        {
             sdkCallMethod("OnFocus", false);
        }
    }
}

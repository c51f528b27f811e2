using System;
using UnityEngine;

/// <summary>
/// Loads the login scene (with its background, Resources/UI/Login/LoginBackground) and, once in it, logs in: the
/// platform signs the player in (SDKClass.Login), the game connects to its server (NetService) and sends the
/// account; the server's login answer fills the player's data and the game enters the big map.
/// </summary>
public class LoginLoader : SceneLoader
{
    public const string BackgroundPath = "UI/Login/LoginBackground";
    public const int LoginAnswerKey = 20010109;

    protected virtual bool ShowBackground
    {
        get { return true; }
    }

    public static LoginLoader CreateInstance(SceneInstance instance)
    {
        return Create<LoginLoader>(instance);
    }

    protected override System.Collections.IEnumerator Load()
    {
        if (ShowBackground)
            ResourceLoader.Instantiate(BackgroundPath, LayerHolder.GetLayerRootObject(WindowLayerDefinition.Layer10000));
        yield return null;
    }

    protected override void Entered()
    {
        Messenger.AddListener(SDKEvent.sdk_login_callback.ToString(), OnSignedIn);
        SingletonMono<SDKClass>.Instance.Login();
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(SDKEvent.sdk_login_callback.ToString(), OnSignedIn);
        NetService.Remove(LoginAnswerKey, OnGameLogin);
    }

    private void OnSignedIn()
    {
        Messenger.RemoveListener(SDKEvent.sdk_login_callback.ToString(), OnSignedIn);
        try
        {
            if (!NetService.IsConnected)
                NetService.Connect();
        }
        catch (Exception e)
        {
            Debug.LogError("login: no connection to the server: " + e.Message);
            ApplicationGlobal.alert.Alert.ShowSingleButtonWin(LS.StrFromXml("login_networkbusy_retry"), OnSignedIn);
            return;
        }
        NetService.Add(LoginAnswerKey, OnGameLogin);
        NetService.Send(new C2001_CG_LOGIN_108
        {
            userId = GlobalData.LoginVo.Userid,
            accessToken = GlobalData.LoginVo.AuthKey,
            platform = GlobalData.LoginVo.Platform,
        });
    }

    private void OnGameLogin(object message)
    {
        NetService.Remove(LoginAnswerKey, OnGameLogin);
        GlobalData.PlayerVo.setPlayerBaseData((C2001_GC_LOGIN)message);
        GlobalData.FunctionOpenVO.OpenByLevel(GlobalData.PlayerVo.Level);
        ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdBigMap);
    }
}

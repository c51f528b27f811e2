using System;
using UnityEngine;
using Xunit;

// The start and the window framework: GameMain signs in through the native SDK stand-in, logs in against the
// server stand-in and reaches the big map; a window builds from its view, closes by its button; bad ids fail.
[Collection("game")]
public class StartTests
{
    [Fact]
    public void StartSignsInLogsInAndReachesTheBigMap()
    {
        using var server = new GameServerStandIn(0);
        GameServerLogin.AnswerLogin(server);
        NetService.Host = "127.0.0.1";
        NetService.Port = server.Port;
        NativeSdk.NativeBridge.Install();
        EngineLoop.SleepMs = 5;
        try
        {
            new GameObject("GameMain").AddComponent<GameMain>();
            Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<MainUIPanel>() != null, 600));
            Assert.Equal(SceneDefinition.sdBigMap, ApplicationGlobal.gameController.sceneDefinition);
            var login = Assert.IsType<C2001_CG_LOGIN_108>(server.NextRequest());
            Assert.Equal(NativeSdk.NativeBridge.Account, login.userId);
            Assert.Equal(NativeSdk.NativeBridge.Account, GlobalData.PlayerVo.playerName);
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<MainUIPanel>().mainUIButton);
        }
        finally
        {
            EngineLoop.SleepMs = 0;
            NetService.Close();
        }
    }

    [Fact]
    public void WindowBuildsFromItsViewAndClosesByItsButton()
    {
        var window = Assert.IsType<RankHelpPanel>(WindowStack.Instance.OpenWindow(WindowResId.RankHelpPanel));
        Assert.IsType<UILabel>((object)window.Find("Label1"));
        Assert.IsType<UIButton>((object)window.Find("Button_Back"));
        Assert.Equal(LS.Str("ranking_playing_instrution"), ((UILabel)window.Find("titleLabel")).text);
        Assert.True(WindowStack.Instance.IsWindowExist(WindowResId.RankHelpPanel));

        UICamera.Notify(((UIButton)window.Find("Button_Back")).gameObject, "OnClick", null);
        Assert.False(WindowStack.Instance.IsWindowExist(WindowResId.RankHelpPanel));
    }

    [Fact]
    public void BadWindowIdsFailAsTheStackSays()
    {
        Assert.Throws<ArgumentNullException>(() => WindowStack.Instance.OpenWindow(null));
        Assert.Null(WindowStack.Instance.OpenWindow(new WindowRes(999, "NoSuchPanel")));
    }
}

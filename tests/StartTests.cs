using System;
using System.Linq;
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
            Assert.NotNull(SingletonMono<ScriptManager>.Instance.LuaState);
            Assert.NotNull(ApplicationGlobal.battleLuaSupport);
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

// Every window whose view ships opens through the stack from its view, runs, and closes, logging no error.
[Collection("game")]
public class WindowViewTests
{
    public static System.Collections.Generic.IEnumerable<object[]> Views() =>
        System.IO.Directory.GetFiles(System.IO.Path.Combine(UnityEngine.Resources.Root, "UI", "Window"), "*.view")
            .Select(f => new object[] { System.IO.Path.GetFileNameWithoutExtension(f) });

    [Theory]
    [MemberData(nameof(Views))]
    public void OpensFromItsViewAndCloses(string name)
    {
        var res = (WindowRes)typeof(WindowResId).GetField(name).GetValue(null);
        var errors = new System.Collections.Generic.List<string>();
        Application.LogCallback onLog = (text, stack, type) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); };
        Application.logMessageReceived += onLog;
        try
        {
            var window = WindowStack.Instance.OpenWindow(res);
            EngineLoop.Run(3);
            Assert.NotNull(window);
            Assert.True(window.IsShowing);
            window.Close();
            EngineLoop.Run(1);
            Assert.False(WindowStack.Instance.IsWindowExist(res));
        }
        finally
        {
            Application.logMessageReceived -= onLog;
        }
        Assert.Empty(errors);
    }
}

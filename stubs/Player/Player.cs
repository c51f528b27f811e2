// Stand-in for the Unity player: starts the game's start object (GameMain) under the Unity stand-in, with the
// native SDK stand-in and, unless one already listens at the server setting, the game server stand-in; then runs
// the frames (for the seconds given, 30 by default) and prints what the game logs.
using System;
using System.Net.Sockets;
using UnityEngine;

public static class Player
{
    static int Main(string[] args)
    {
        float seconds = args.Length > 0 && float.TryParse(args[0], out float s) ? s : 30;
        GameServerStandIn server = null;
        if (!Listening(NetService.Host, NetService.Port))
        {
            server = new GameServerStandIn(NetService.Port);
            GameServerLogin.AnswerLogin(server);
            Console.WriteLine("player: game server stand-in on 127.0.0.1:" + server.Port);
        }
        NativeSdk.NativeBridge.Install();
        EngineLoop.SleepMs = (int)(EngineLoop.FrameTime * 1000);
        new GameObject("GameMain").AddComponent<GameMain>();
        EngineLoop.Run((int)(seconds / EngineLoop.FrameTime));
        Console.WriteLine("player: scene " + ApplicationGlobal.gameController.sceneDefinition);
        server?.Dispose();
        return 0;
    }

    static bool Listening(string host, int port)
    {
        try
        {
            using (var client = new TcpClient())
                return client.ConnectAsync(host, port).Wait(300) && client.Connected;
        }
        catch (Exception)
        {
            return false;
        }
    }
}

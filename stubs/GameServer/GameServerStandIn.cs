// Stand-in for the game's server: takes connections on 127.0.0.1, reads the client's framed requests with the game's
// message classes, answers those it has an answer for, and lets a test or a try push any message. No game rules.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Net.Package;

public sealed class GameServerStandIn : IDisposable
{
    static Dictionary<int, Type> requestTypes;
    readonly TcpListener listener;
    readonly List<NetworkStream> clients = new List<NetworkStream>();
    readonly Dictionary<int, Func<ProtocolBase, IEnumerable<ProtocolBase>>> answers = new Dictionary<int, Func<ProtocolBase, IEnumerable<ProtocolBase>>>();
    readonly BlockingCollection<ProtocolBase> requests = new BlockingCollection<ProtocolBase>();

    /// <summary>Listens on 127.0.0.1 at the port (0: any free one).</summary>
    public GameServerStandIn(int port = 0)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(AcceptLoop) { IsBackground = true, Name = "server accept" }.Start();
    }

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;
    public int ClientCount { get { lock (clients) return clients.Count; } }

    /// <summary>What the server sends back when a request of this key comes.</summary>
    public void Answer(int key, Func<ProtocolBase, IEnumerable<ProtocolBase>> answer) { lock (answers) answers[key] = answer; }

    /// <summary>Sends the message to every connected client.</summary>
    public void Push(ProtocolBase msg)
    {
        byte[] frame = NetService.Frame(msg);
        lock (clients)
            foreach (var c in clients.ToArray())
                try { c.Write(frame, 0, frame.Length); } catch (Exception) { clients.Remove(c); }
    }

    /// <summary>The next request received, or null when none comes in time.</summary>
    public ProtocolBase NextRequest(int timeoutMs = 5000) => requests.TryTake(out var r, timeoutMs) ? r : null;

    /// <summary>The request class for a key: the message named C{module}_CG_…_{code}.</summary>
    public static ProtocolBase CreateRequest(int key)
    {
        if (requestTypes == null)
        {
            var map = new Dictionary<int, Type>();
            foreach (var t in typeof(ProtocolBase).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ProtocolBase)) && !t.IsAbstract))
            {
                var m = Regex.Match(t.Name, @"^C(\d{4})_CG_.*_(\d+)$");
                if (m.Success) map[int.Parse(m.Groups[1].Value) * 10000 + int.Parse(m.Groups[2].Value)] = t;
            }
            requestTypes = map;
        }
        return requestTypes.TryGetValue(key, out var type) ? (ProtocolBase)Activator.CreateInstance(type) : null;
    }

    void AcceptLoop()
    {
        try
        {
            while (true)
            {
                var client = listener.AcceptTcpClient();
                var s = client.GetStream();
                lock (clients) clients.Add(s);
                new Thread(() => ReadLoop(s)) { IsBackground = true, Name = "server client" }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    void ReadLoop(NetworkStream s)
    {
        try
        {
            byte[] message;
            while ((message = NetService.ReadFrame(s)) != null)
            {
                int key = ReadNetPacket.PeekKey(message);
                var request = CreateRequest(key);
                if (request == null) { Console.WriteLine("server: unknown request " + key); continue; }
                request.Read(new ReadNetPacket(message));
                Func<ProtocolBase, IEnumerable<ProtocolBase>> answer;
                lock (answers) answers.TryGetValue(key, out answer);
                if (answer != null)
                    foreach (var reply in answer(request))
                    {
                        byte[] frame = NetService.Frame(reply);
                        s.Write(frame, 0, frame.Length);
                    }
                requests.Add(request);
            }
        }
        catch (Exception) { }
        finally { lock (clients) clients.Remove(s); }
    }

    public void Dispose()
    {
        listener.Stop();
        lock (clients) { foreach (var c in clients) c.Dispose(); clients.Clear(); }
    }

    static void Main(string[] args)
    {
        int port = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int p) ? p : 7001;
        using var server = new GameServerStandIn(port);
        GameServerLogin.AnswerLogin(server);
        Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }
}

/// <summary>What the start needs from the server: the login answer, a new player named after the account.</summary>
public static class GameServerLogin
{
    public static void AnswerLogin(GameServerStandIn server)
    {
        server.Answer(20010108, request =>
        {
            var login = (C2001_CG_LOGIN_108)request;
            return new ProtocolBase[]
            {
                new C2001_GC_LOGIN
                {
                    playerId = Math.Abs((long)login.userId.GetHashCode()), playerName = login.userId, level = 1, country = 1,
                    ration = 100, max_ration = 100, server = 1,
                },
            };
        });
    }
}

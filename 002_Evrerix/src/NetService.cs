using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Net.Package;
using UnityEngine;

/// <summary>
/// The connection to the game's server. Each message goes out as one frame: an Int32 (big-endian) byte count,
/// then the message as its Write emits it. Received frames are queued by the socket's thread and handed out on
/// the game's thread by Update (called each frame): the message is made with ProtocolFactory.CreateProtocol from
/// its key, read, and given to every handler added for that key and to Messenger's protocol listeners.
/// </summary>
public static class NetService
{
    /// <summary>The server's address: the setting GAME_SERVER_HOST, else this machine.</summary>
    public static string Host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";
    /// <summary>The server's port: the setting GAME_SERVER_PORT, else 7001.</summary>
    public static int Port = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int port) ? port : 7001;

    static readonly Dictionary<int, List<Action<object>>> handlers = new Dictionary<int, List<Action<object>>>();
    static readonly ConcurrentQueue<byte[]> received = new ConcurrentQueue<byte[]>();
    static TcpClient client;
    static NetworkStream stream;
    /// <summary>The connection went away without Close: Update tells the game once, on its thread.</summary>
    static volatile bool lost;

    public static bool IsConnected
    {
        get { return client != null && client.Connected; }
    }

    public static void Connect()
    {
        Connect(Host, Port);
    }

    public static void Connect(string host, int port)
    {
        Close();
        client = new TcpClient();
        client.NoDelay = true;
        client.Connect(host, port);
        stream = client.GetStream();
        NetworkStream s = stream;
        Thread reader = new Thread(() => ReadLoop(s));
        reader.IsBackground = true;
        reader.Name = "NetService reader";
        reader.Start();
    }

    public static void Close()
    {
        if (client != null)
            client.Close();
        client = null;
        stream = null;
        lost = false;
        byte[] dropped;
        while (received.TryDequeue(out dropped)) { }
    }

    public static void Add(int key, Action<object> handler)
    {
        List<Action<object>> list;
        if (!handlers.TryGetValue(key, out list))
            handlers[key] = list = new List<Action<object>>();
        if (!list.Contains(handler))
            list.Add(handler);
    }

    public static void Remove(int key, Action<object> handler)
    {
        List<Action<object>> list;
        if (handlers.TryGetValue(key, out list))
            list.Remove(handler);
    }

    /// <summary>Sends the message; false when there is no connection or the write fails.</summary>
    public static bool Send(ProtocolBase msg)
    {
        if (!IsConnected)
        {
            Debug.LogWarning("NetService: not connected, " + msg.GetType().Name + " not sent");
            return false;
        }
        byte[] frame = Frame(msg);
        try
        {
            lock (stream)
                stream.Write(frame, 0, frame.Length);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError("NetService: send failed: " + e.Message);
            return false;
        }
    }

    /// <summary>The bytes of one frame: the message's length, then the message.</summary>
    public static byte[] Frame(ProtocolBase msg)
    {
        WriteNetPacket body = new WriteNetPacket();
        msg.Write(body);
        WriteNetPacket frame = new WriteNetPacket();
        byte[] data = body.GetData();
        frame.Write(data.Length);
        byte[] head = frame.GetData();
        byte[] all = new byte[head.Length + data.Length];
        Array.Copy(head, all, head.Length);
        Array.Copy(data, 0, all, head.Length, data.Length);
        return all;
    }

    /// <summary>Reads one whole frame's message from the stream; null at its end.</summary>
    public static byte[] ReadFrame(System.IO.Stream s)
    {
        byte[] head = ReadExactly(s, 4);
        if (head == null)
            return null;
        int length = new ReadNetPacket(head).ReadInt();
        if (length < 4)
            throw new System.IO.InvalidDataException("frame of " + length + " bytes");
        return ReadExactly(s, length);
    }

    static byte[] ReadExactly(System.IO.Stream s, int count)
    {
        byte[] buffer = new byte[count];
        int got = 0;
        while (got < count)
        {
            int n = s.Read(buffer, got, count - got);
            if (n <= 0)
                return null;
            got += n;
        }
        return buffer;
    }

    static void ReadLoop(NetworkStream s)
    {
        try
        {
            byte[] message;
            while ((message = ReadFrame(s)) != null)
                received.Enqueue(message);
        }
        catch (Exception e)
        {
            if (stream == s)
                Debug.LogWarning("NetService: connection lost: " + e.Message);
        }
        if (stream == s)
            lost = true;
    }

    /// <summary>Hands out the messages received since the last call, on the calling (game) thread.</summary>
    public static void Update()
    {
        byte[] message;
        while (received.TryDequeue(out message))
            Dispatch(message);
        if (lost && received.IsEmpty)
        {
            lost = false;
            if (client != null)
                client.Close();
            Messenger.Broadcast("NetEvent_CommunicationDisconnect");
        }
    }

    /// <summary>Makes, reads and hands out one received message; an unknown key is logged and dropped.</summary>
    public static void Dispatch(byte[] message)
    {
        int key = ReadNetPacket.PeekKey(message);
        ProtocolBase msg = ProtocolFactory.CreateProtocol(key);
        if (msg == null)
        {
            Debug.LogWarning("NetService: no message for key " + key);
            return;
        }
        msg.Read(new ReadNetPacket(message));
        List<Action<object>> list;
        if (handlers.TryGetValue(key, out list))
            foreach (Action<object> h in list.ToArray())
                h(msg);
        Messenger.BroadcastProtocolAction(key.ToString(), msg);
    }
}

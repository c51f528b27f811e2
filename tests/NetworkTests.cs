using System;
using System.Diagnostics;
using Net.Package;
using Xunit;

// The network layer: the messages' wire form, ProtocolFactory, and NetService against the server stand-in on 127.0.0.1.
[Collection("game")]
public class NetworkTests
{
    [Fact]
    public void RequestGoesOutAsOneFrameWithItsHeader()
    {
        var frame = NetService.Frame(new C2009_CG_FRIEND_ADD_6084 { playerId = 0x0102030405060708 });
        // The frame is a 4-byte length of 12, then a 12-byte body holding a 4-byte header and the
        // 8-byte id, most significant byte first. PeekKey reads the key from the body alone.
        Assert.Equal(new byte[] { 0, 0, 0, 12, 0x07, 0xD9, 0x17, 0xC4, 1, 2, 3, 4, 5, 6, 7, 8 }, frame);
        Assert.Equal(20096084, ReadNetPacket.PeekKey(new ArraySegment<byte>(frame, 4, 12).ToArray()));
    }

    /// <summary>
    /// Builds a raw reply in field order: module 2062 and command 1022 (key 20621022), status 1,
    /// gangId 77, a short count, then each gang name and progress.
    /// </summary>
    static byte[] ProgressReply(params (string gang, int progress)[] entries)
    {
        var w = new WriteNetPacket();
        w.Write((short)2062); w.Write((short)1022); w.Write((short)1); w.Write(77L);
        w.Write((short)entries.Length);
        foreach (var (gang, progress) in entries) { w.Write(gang); w.Write(progress); }
        return w.GetData();
    }

    [Fact]
    public void ReplyDecodesWithItsRecordList()
    {
        var msg = (C2062_GC_GANG_WAR_GET_POINT_PROGRESS)ProtocolFactory.CreateProtocol(20621022);
        msg.Read(new ReadNetPacket(ProgressReply(("红旗", 40), ("B", 60))));
        Assert.Equal(1, msg.status);
        Assert.Equal(77L, msg.gangId);
        Assert.Equal(2, msg.progressList.Length);
        Assert.Equal("红旗", msg.progressList[0].gangName);
        Assert.Equal(60, msg.progressList[1].progress);

        var empty = new C2062_GC_GANG_WAR_GET_POINT_PROGRESS();
        empty.Read(new ReadNetPacket(ProgressReply()));
        // With a count of 0 the list is read as an empty array, not null.
        Assert.NotNull(empty.progressList);
        Assert.Empty(empty.progressList);

        // a message written by its own Write reads back the same; a null list goes out as an empty one
        var w = new WriteNetPacket();
        new C2062_GC_GANG_WAR_GET_POINT_PROGRESS { status = 3, gangId = 9 }.Write(w);
        var back = new C2062_GC_GANG_WAR_GET_POINT_PROGRESS();
        back.Read(new ReadNetPacket(w.GetData()));
        Assert.Equal(3, back.status);
        Assert.Empty(back.progressList);

        // A body of only four bytes lacks the rest of the fields, so reading runs past its end and
        // throws.
        Assert.Throws<IndexOutOfRangeException>(() => new C2062_GC_GANG_WAR_GET_POINT_PROGRESS().Read(new ReadNetPacket(new byte[] { 0x08, 0x0E, 0x03, 0xFE })));
    }

    [Fact]
    public void FactoryMakesTheMessageOfAKeyAndNullForAnUnknownOne()
    {
        Assert.IsType<C2009_GC_FRIEND>(ProtocolFactory.CreateProtocol(C2009_GC_FRIEND.CmdKey));
        Assert.IsType<C2062_GC_GANG_WAR_PUSH_JOIN_POINT>(ProtocolFactory.CreateProtocol(C2062_GC_GANG_WAR_PUSH_JOIN_POINT.CmdKey));
        // Each call creates a new instance, so a message is never shared between receivers.
        Assert.NotSame(ProtocolFactory.CreateProtocol(20096077), ProtocolFactory.CreateProtocol(20096077));
        Assert.Null(ProtocolFactory.CreateProtocol(12345));
        Assert.Null(ProtocolFactory.CreateProtocol(0));
    }

    [Fact]
    public void ReceivedMessageReachesTheProtocolEventsOfItsNamedKey()
    {
        object got = null;
        Callback<object> listener = m => got = m;
        // Listeners are keyed by the Protocol name string, and Dispatch delivers the decoded
        // message before it returns.
        Messenger.AddListenerProtocol(Protocol.GC_BATTLE_TIP.ToString(), listener);
        try
        {
            var w = new WriteNetPacket();
            new C2004_GC_BATTLE_TIP().Write(w);
            NetService.Dispatch(w.GetData());
            Assert.IsType<C2004_GC_BATTLE_TIP>(got);
        }
        finally
        {
            // Removed in finally so the listener cannot receive messages in other tests.
            Messenger.RemoveListenerProtocol(Protocol.GC_BATTLE_TIP.ToString(), listener);
        }
    }

    [Fact]
    public void PushReachesItsHandlerAndRequestReachesTheServer()
    {
        using var server = new GameServerStandIn();
        NetService.Connect("127.0.0.1", server.Port);
        try
        {
            C2062_GC_GANG_WAR_PUSH_JOIN_POINT got = null;
            Action<object> handler = o => got = (C2062_GC_GANG_WAR_PUSH_JOIN_POINT)o;
            NetService.Add(C2062_GC_GANG_WAR_PUSH_JOIN_POINT.CmdKey, handler);
            var sw = Stopwatch.StartNew();
            while (server.ClientCount == 0 && sw.ElapsedMilliseconds < 5000) System.Threading.Thread.Sleep(10);
            server.Push(new C2062_GC_GANG_WAR_PUSH_JOIN_POINT { point = 5, playerId = 42, isLeader = 1 });
            // Received messages reach handlers only when NetService.Update runs, so the loop pumps
            // it while it waits.
            while (got == null && sw.ElapsedMilliseconds < 5000) { System.Threading.Thread.Sleep(10); NetService.Update(); }
            NetService.Remove(C2062_GC_GANG_WAR_PUSH_JOIN_POINT.CmdKey, handler);
            Assert.NotNull(got);
            Assert.Equal(5, got.point);
            Assert.Equal(42L, got.playerId);
            Assert.Equal(1, got.isLeader);

            Assert.True(NetService.Send(new C2009_CG_FRIEND_ADD_6084 { playerId = 99 }));
            var request = Assert.IsType<C2009_CG_FRIEND_ADD_6084>(server.NextRequest());
            Assert.Equal(99L, request.playerId);
        }
        finally { NetService.Close(); }
        // After Close, Send returns false instead of sending.
        Assert.False(NetService.Send(new C2009_CG_FRIEND_ADD_6084()));
    }
}

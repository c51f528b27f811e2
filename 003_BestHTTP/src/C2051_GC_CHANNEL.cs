/*
 * Reply 2051/1002: an Int32 maxConquer, then a 16-bit count and that many listChannel entries.
 * Each entry reads and writes its own bytes through listChannel.Read and listChannel.Write.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2051/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2051_GC_CHANNEL : ProtocolBase
{
    /// <summary>
    /// 2051 × 10000 + 1002 = 20511002.
    /// </summary>
    public const int CmdKey = 20511002;
    public C2051_GC_CHANNEL()
    {
    }

    public Int32 maxConquer { get; set; }
    public listChannel[] channelList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        maxConquer = rnp.ReadInt();
        // The count is a short. A count of 0 gives an empty array, not null.
        int channelList_length = rnp.ReadShort();
        channelList = new listChannel[channelList_length];
        for (int i = 0; i < channelList_length; i++)
        {
            channelList[i] = new listChannel();
            channelList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2051);
        wnp.Write((Int16)1002);
        wnp.Write(maxConquer);
        // A null channelList is written as count 0. The Int16 cast fits at most 32767 entries, and
        // each entry must be non-null.
        int channelList_length = channelList == null ? 0 : channelList.Length;
        wnp.Write((Int16)channelList_length);
        for (int i = 0; i < channelList_length; i++)
        {
            channelList[i].Write(wnp);
        }
    }
}

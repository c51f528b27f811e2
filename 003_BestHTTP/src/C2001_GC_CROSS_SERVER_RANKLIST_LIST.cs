/*
 * Models message 2001/142. After the header come a 32-bit position, a 64-bit serverTime, then a
 * 16-bit count and that many listCrossServerRanklist entries, each of which reads or writes itself
 * on the same packet.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/142, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_CROSS_SERVER_RANKLIST_LIST : ProtocolBase
{
    public const int CmdKey = 20010142;
    public C2001_GC_CROSS_SERVER_RANKLIST_LIST()
    {
    }

    public Int32 position { get; set; }
    public Int64 serverTime { get; set; }
    public listCrossServerRanklist[] crossServerRanklistList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        position = rnp.ReadInt();
        serverTime = rnp.ReadLong();
        // The 16-bit count is widened to int. Each entry's Read then advances the shared reader,
        // so with a count of 2 the two entries are read back to back.
        int crossServerRanklistList_length = rnp.ReadShort();
        crossServerRanklistList = new listCrossServerRanklist[crossServerRanklistList_length];
        for (int i = 0; i < crossServerRanklistList_length; i++)
        {
            crossServerRanklistList[i] = new listCrossServerRanklist();
            crossServerRanklistList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)142);
        wnp.Write(position);
        wnp.Write(serverTime);
        // A null list goes out as count 0 and reads back as an empty array, not null. The count
        // must fit in Int16, and every element must be non-null.
        int crossServerRanklistList_length = crossServerRanklistList == null ? 0 : crossServerRanklistList.Length;
        wnp.Write((Int16)crossServerRanklistList_length);
        for (int i = 0; i < crossServerRanklistList_length; i++)
        {
            crossServerRanklistList[i].Write(wnp);
        }
    }
}

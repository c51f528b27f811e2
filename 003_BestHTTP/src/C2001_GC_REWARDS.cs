/*
 * Models message 2001/138: after the two 16-bit header values come a 16-bit count and that many
 * RewardList entries, each reading or writing itself on the shared packet.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2001/138, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_GC_REWARDS : ProtocolBase
{
    public const int CmdKey = 20010138;
    public C2001_GC_REWARDS()
    {
    }

    public RewardList[] rewardList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // A count of 2 creates two entries, and the first entry's Read leaves the reader where the
        // second begins.
        int rewardList_length = rnp.ReadShort();
        rewardList = new RewardList[rewardList_length];
        for (int i = 0; i < rewardList_length; i++)
        {
            rewardList[i] = new RewardList();
            rewardList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)138);
        // A null rewardList is written as count 0 and reads back as an empty array; each element
        // must be non-null.
        int rewardList_length = rewardList == null ? 0 : rewardList.Length;
        wnp.Write((Int16)rewardList_length);
        for (int i = 0; i < rewardList_length; i++)
        {
            rewardList[i].Write(wnp);
        }
    }
}

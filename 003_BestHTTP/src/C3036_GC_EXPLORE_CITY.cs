/*
 * Message 3036/1014 holds an Int16 status, an Int32 city id, an Int32 explore count and a
 * RewardList array. The array is framed as an Int16 count followed by entries that each read or
 * write themselves from the same packet.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1014, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_EXPLORE_CITY : ProtocolBase
{
    /// <summary>
    /// 3036 × 10000 + 1014 = 30361014.
    /// </summary>
    public const int CmdKey = 30361014;
    public C3036_GC_EXPLORE_CITY()
    {
    }

    public Int16 status { get; set; }
    public Int32 cityId { get; set; }
    public Int32 exploreCount { get; set; }
    public RewardList[] rewardList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        cityId = rnp.ReadInt();
        exploreCount = rnp.ReadInt();
        // Read always allocates a new array sized to the count, so rewardList is empty rather than
        // null when the count is 0. A negative count makes the allocation throw.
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
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1014);
        wnp.Write(status);
        wnp.Write(cityId);
        wnp.Write(exploreCount);
        // A null array is sent as count 0, and at most 32767 entries fit the Int16 count.
        int rewardList_length = rewardList == null ? 0 : rewardList.Length;
        wnp.Write((Int16)rewardList_length);
        for (int i = 0; i < rewardList_length; i++)
        {
            rewardList[i].Write(wnp);
        }
    }
}

/*
 * Carries a treasureId, a nextCwNum and a counted RewardList array for message 2006/1014, with no
 * status field. Read skips the two 16-bit header values, reads both Int32 values, then the count
 * and each element in turn. Write emits the codes followed by the same sequence.
 */
using Net.Package;
using System;
using System.Collections.Generic;

/// <summary>
/// The reply or push 2006/1014, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_RECEIVE_C_WIN_TREASURE : ProtocolBase
{
    /// <summary>
    /// The key is 2006 × 10000 + 1014 = 20061014.
    /// </summary>
    public const int CmdKey = 20061014;
    public C2006_GC_RECEIVE_C_WIN_TREASURE()
    {
    }

    public Int32 treasureId { get; set; }
    public Int32 nextCwNum { get; set; }
    public RewardList[] rewardList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        treasureId = rnp.ReadInt();
        nextCwNum = rnp.ReadInt();
        // A count of 0 gives an empty array rather than null, so rewardList can be iterated after
        // any Read that completes.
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
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1014);
        wnp.Write(treasureId);
        wnp.Write(nextCwNum);
        int rewardList_length = rewardList == null ? 0 : rewardList.Length;
        wnp.Write((Int16)rewardList_length);
        for (int i = 0; i < rewardList_length; i++)
        {
            rewardList[i].Write(wnp);
        }
    }
}

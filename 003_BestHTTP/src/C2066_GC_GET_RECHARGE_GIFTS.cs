/*
 * Reply 2066/1002 whose body is a counted list of listRechargeGift entries. Read takes an Int16
 * count and lets each new entry read itself from the same packet. Write sends the count and then
 * each entry in array order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2066/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2066_GC_GET_RECHARGE_GIFTS : ProtocolBase
{
    /// <summary>
    /// Equals 2066 × 10000 + 1002.
    /// </summary>
    public const int CmdKey = 20661002;
    public C2066_GC_GET_RECHARGE_GIFTS()
    {
    }

    public listRechargeGift[] giftList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The count is widened from Int16. Zero yields an empty array, and a negative value makes
        // the allocation throw.
        int giftList_length = rnp.ReadShort();
        giftList = new listRechargeGift[giftList_length];
        for (int i = 0; i < giftList_length; i++)
        {
            giftList[i] = new listRechargeGift();
            giftList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2066);
        wnp.Write((Int16)1002);
        // A null giftList is sent as a count of 0. The list must stay within 32767 entries for the
        // Int16 count to match.
        int giftList_length = giftList == null ? 0 : giftList.Length;
        wnp.Write((Int16)giftList_length);
        for (int i = 0; i < giftList_length; i++)
        {
            giftList[i].Write(wnp);
        }
    }
}

/*
 * Reply 2066/1006 carrying an Int32 giftId and an Int64 endTime after the two-value header. Read
 * and Write handle them in that order, with the Int64 read through ReadLong.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2066/1006, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2066_GC_ADD_RECHARGE_GIFT : ProtocolBase
{
    /// <summary>
    /// Equals 2066 × 10000 + 1006, which joins the two header values.
    /// </summary>
    public const int CmdKey = 20661006;
    public C2066_GC_ADD_RECHARGE_GIFT()
    {
    }

    public Int32 giftId { get; set; }
    public Int64 endTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        giftId = rnp.ReadInt();
        endTime = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2066);
        wnp.Write((Int16)1006);
        wnp.Write(giftId);
        wnp.Write(endTime);
    }
}

/*
 * Request 2066/1003 carrying one Int32 giftId. Write emits the two header values and then giftId,
 * and Read mirrors this after discarding two Int16 values.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2066/1003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2066_CG_BUY_RECHARGE_GIFT_1003 : ProtocolBase
{
    public C2066_CG_BUY_RECHARGE_GIFT_1003()
    {
    }

    public Int32 giftId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // These are read only to advance past the header, and nothing compares them with
        // 2066/1003.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        giftId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2066);
        wnp.Write((Int16)1003);
        wnp.Write(giftId);
    }
}

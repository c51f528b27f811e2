/*
 * Reply 2066/1004 carrying an Int16 status and then an Int32 giftId after the header. Read and
 * Write keep that order, so status must stay first in both.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2066/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2066_GC_BUY_RECHARGE_GIFT : ProtocolBase
{
    /// <summary>
    /// Equals 2066 × 10000 + 1004, the header values joined.
    /// </summary>
    public const int CmdKey = 20661004;
    public C2066_GC_BUY_RECHARGE_GIFT()
    {
    }

    public Int16 status { get; set; }
    public Int32 giftId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        giftId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2066);
        wnp.Write((Int16)1004);
        wnp.Write(status);
        wnp.Write(giftId);
    }
}

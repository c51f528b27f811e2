/*
 * Reply 2063/1009 carrying a Byte isBuy and an Int32 leftRefreshTime after the header. Read and
 * Write process these two fields in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2063/1009, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2063_GC_VIP_SHOP_CAN_BUY : ProtocolBase
{
    /// <summary>
    /// Equals 2063 × 10000 + 1009.
    /// </summary>
    public const int CmdKey = 20631009;
    public C2063_GC_VIP_SHOP_CAN_BUY()
    {
    }

    /// <summary>
    /// This is a Byte, not a bool, so any value from 0 to 255 passes through unchanged.
    /// </summary>
    public Byte isBuy { get; set; }
    public Int32 leftRefreshTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        isBuy = rnp.ReadByte();
        leftRefreshTime = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2063);
        wnp.Write((Int16)1009);
        wnp.Write(isBuy);
        wnp.Write(leftRefreshTime);
    }
}

/*
 * Reply 2063/1004 carrying an Int16 status and an Int32 index after the two-value header. Read and
 * Write handle them in that order, so status must stay first in both.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2063/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2063_GC_VIP_SHOP_BUY : ProtocolBase
{
    /// <summary>
    /// Equals 2063 × 10000 + 1004, which joins the header values that Write emits.
    /// </summary>
    public const int CmdKey = 20631004;
    public C2063_GC_VIP_SHOP_BUY()
    {
    }

    public Int16 status { get; set; }
    public Int32 index { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        index = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2063);
        wnp.Write((Int16)1004);
        wnp.Write(status);
        wnp.Write(index);
    }
}

/*
 * Reply 2063/1006 holding one Int16 status after the two-value header. Read discards the header
 * values without checking them, and Write emits them followed by status.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2063/1006, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2063_GC_VIP_SHOP_RESIDENT : ProtocolBase
{
    /// <summary>
    /// Equals 2063 × 10000 + 1006, which joins the header values.
    /// </summary>
    public const int CmdKey = 20631006;
    public C2063_GC_VIP_SHOP_RESIDENT()
    {
    }

    public Int16 status { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2063);
        wnp.Write((Int16)1006);
        wnp.Write(status);
    }
}

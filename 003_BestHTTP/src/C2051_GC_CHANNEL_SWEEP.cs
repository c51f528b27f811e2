/*
 * Reply 2051/1008 whose only field is an Int16 status following the pair. Read drops the two
 * leading shorts and then reads it with ReadShort.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2051/1008, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2051_GC_CHANNEL_SWEEP : ProtocolBase
{
    /// <summary>
    /// 2051 × 10000 + 1008 = 20511008.
    /// </summary>
    public const int CmdKey = 20511008;
    public C2051_GC_CHANNEL_SWEEP()
    {
    }

    /// <summary>
    /// Stays 0 until Read or a caller sets it.
    /// </summary>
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
        wnp.Write((Int16)2051);
        wnp.Write((Int16)1008);
        wnp.Write(status);
    }
}

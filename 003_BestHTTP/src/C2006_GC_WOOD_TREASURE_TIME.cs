/*
 * Carries two Int64 times, woodCDTime and then woodResetTime, for message 2006/1027. Read discards
 * the two 16-bit header values before them. Write emits the codes 2006 and 1027 and then both
 * times in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2006/1027, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_WOOD_TREASURE_TIME : ProtocolBase
{
    /// <summary>
    /// The key is 2006 × 10000 + 1027 = 20061027.
    /// </summary>
    public const int CmdKey = 20061027;
    public C2006_GC_WOOD_TREASURE_TIME()
    {
    }

    public Int64 woodCDTime { get; set; }
    public Int64 woodResetTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        woodCDTime = rnp.ReadLong();
        woodResetTime = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1027);
        wnp.Write(woodCDTime);
        wnp.Write(woodResetTime);
    }
}

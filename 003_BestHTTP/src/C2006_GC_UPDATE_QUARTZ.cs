/*
 * Carries an Int32 treasureId and an Int64 cbResetTime for message 2006/1026. Read discards the
 * two 16-bit header values and then reads both fields. Write emits the codes and then the fields
 * in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2006/1026, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_UPDATE_QUARTZ : ProtocolBase
{
    /// <summary>
    /// The key is 2006 × 10000 + 1026 = 20061026.
    /// </summary>
    public const int CmdKey = 20061026;
    public C2006_GC_UPDATE_QUARTZ()
    {
    }

    public Int32 treasureId { get; set; }
    public Int64 cbResetTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        treasureId = rnp.ReadInt();
        cbResetTime = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1026);
        wnp.Write(treasureId);
        wnp.Write(cbResetTime);
    }
}

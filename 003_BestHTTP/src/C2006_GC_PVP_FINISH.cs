/*
 * Carries an Int16 status, a one-byte fightResult and an Int32 winNegative for message 2006/1024.
 * Read discards the two 16-bit header values and reads the three fields in that order. Write emits
 * the codes and then the same three fields.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2006/1024, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_PVP_FINISH : ProtocolBase
{
    /// <summary>
    /// The key is 2006 × 10000 + 1024 = 20061024.
    /// </summary>
    public const int CmdKey = 20061024;
    public C2006_GC_PVP_FINISH()
    {
    }

    public Int16 status { get; set; }
    public Byte fightResult { get; set; }
    public Int32 winNegative { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        fightResult = rnp.ReadByte();
        winNegative = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1024);
        wnp.Write(status);
        wnp.Write(fightResult);
        wnp.Write(winNegative);
    }
}

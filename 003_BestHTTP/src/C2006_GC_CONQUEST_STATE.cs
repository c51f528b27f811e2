/*
 * Carries an Int16 status followed by a one-byte state for message 2006/1004. Read skips the two
 * 16-bit header values, and Write emits the codes and then the two fields in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2006/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_CONQUEST_STATE : ProtocolBase
{
    /// <summary>
    /// The key is 2006 × 10000 + 1004 = 20061004.
    /// </summary>
    public const int CmdKey = 20061004;
    public C2006_GC_CONQUEST_STATE()
    {
    }

    public Int16 status { get; set; }
    public Byte state { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        state = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1004);
        wnp.Write(status);
        wnp.Write(state);
    }
}

/*
 * Carries a single Int16 status for message 2007/6040. Read discards the two 16-bit header values
 * before reading it, and Write emits the codes 2007 and 6040 and then the status.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2007/6040, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2007_GC_CARD_ITEM_COMPOSE : ProtocolBase
{
    /// <summary>
    /// The key is 2007 × 10000 + 6040 = 20076040.
    /// </summary>
    public const int CmdKey = 20076040;
    public C2007_GC_CARD_ITEM_COMPOSE()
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
        wnp.Write((Int16)2007);
        wnp.Write((Int16)6040);
        wnp.Write(status);
    }
}

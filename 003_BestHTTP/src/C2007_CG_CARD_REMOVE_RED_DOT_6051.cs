/*
 * Builds request 2007/6051, which carries a single Int32 cardModelId. Write emits the 16-bit codes
 * 2007 and 6051 and then the id. Read discards two 16-bit header values before reading the id.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2007/6051, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2007_CG_CARD_REMOVE_RED_DOT_6051 : ProtocolBase
{
    public C2007_CG_CARD_REMOVE_RED_DOT_6051()
    {
    }

    public Int32 cardModelId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cardModelId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2007);
        wnp.Write((Int16)6051);
        wnp.Write(cardModelId);
    }
}

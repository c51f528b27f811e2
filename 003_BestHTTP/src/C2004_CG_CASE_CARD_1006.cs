/*
 * Carries request 2004/1006 as an Int32 cardId and Single dX and dY. They are written after the
 * header and read back in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2004/1006, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_CG_CASE_CARD_1006 : ProtocolBase
{
    public C2004_CG_CASE_CARD_1006()
    {
    }

    public Int32 cardId { get; set; }
    public Single dX { get; set; }
    public Single dY { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cardId = rnp.ReadInt();
        dX = rnp.ReadFloat();
        dY = rnp.ReadFloat();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1006);
        // cardId comes before the two Single values; moving it would misalign every field Read
        // takes after it.
        wnp.Write(cardId);
        wnp.Write(dX);
        wnp.Write(dY);
    }
}

/*
 * Builds a request with an itemId and a num, both Int32, in that order. The 2023/1010 request
 * shares this layout.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2023/1008, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2023_CG_SELL_1008 : ProtocolBase
{
    public C2023_CG_SELL_1008()
    {
    }

    public Int32 itemId { get; set; }
    public Int32 num { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // itemId precedes num. Both default to 0 when they are not set before Write.
        itemId = rnp.ReadInt();
        num = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2023);
        wnp.Write((Int16)1008);
        // The same two-int order is used by Read, so a written request reads back unchanged.
        wnp.Write(itemId);
        wnp.Write(num);
    }
}

/*
 * Moves one treasureId integer. Write sends the shorts 2006 and 1011 followed by it, and Read
 * passes over two header shorts before reading it.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2006/1011, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_CG_RECEIVE_WOOD_TREASURE_1011 : ProtocolBase
{
    public C2006_CG_RECEIVE_WOOD_TREASURE_1011()
    {
    }

    public Int32 treasureId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        treasureId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1011);
        // Must stay after the header codes so that its offset matches what Read expects.
        wnp.Write(treasureId);
    }
}

/*
 * Builds request 2001/119, which carries one 32-bit iconId after the two 16-bit header values that
 * Write puts out.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2001/119, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_CG_PLAYER_UPDATE_ICON_119 : ProtocolBase
{
    public C2001_CG_PLAYER_UPDATE_ICON_119()
    {
    }

    public Int32 iconId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Read takes the two header values first, so iconId comes from the four bytes right after
        // them.
        iconId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2001);
        wnp.Write((Int16)119);
        wnp.Write(iconId);
    }
}

/*
 * Request 2008/6021 is an Int32 strategosId then a one-byte equipType, written after the 2008/6021
 * header pair and read back in that order.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2008/6021, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_CG_STRATEGOS_EQUIP_UNINSTALL_6021 : ProtocolBase
{
    public C2008_CG_STRATEGOS_EQUIP_UNINSTALL_6021()
    {
    }

    public Int32 strategosId { get; set; }
    /// <summary>
    /// As a Byte it carries a value from 0 to 255 in a single byte.
    /// </summary>
    public Byte equipType { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        strategosId = rnp.ReadInt();
        equipType = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2008);
        wnp.Write((Int16)6021);
        wnp.Write(strategosId);
        wnp.Write(equipType);
    }
}

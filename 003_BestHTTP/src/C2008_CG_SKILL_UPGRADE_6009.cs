/*
 * Request 2008/6009 has, after the header shorts, an Int32 strategosId and a single byte index.
 * Read and Write keep that order, so the index always follows the id.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2008/6009, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_CG_SKILL_UPGRADE_6009 : ProtocolBase
{
    public C2008_CG_SKILL_UPGRADE_6009()
    {
    }

    public Int32 strategosId { get; set; }
    /// <summary>
    /// Sent as one byte, so its values run from 0 to 255.
    /// </summary>
    public Byte index { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        strategosId = rnp.ReadInt();
        index = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2008);
        wnp.Write((Int16)6009);
        wnp.Write(strategosId);
        wnp.Write(index);
    }
}

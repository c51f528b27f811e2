/*
 * Request 2008/6003 is two header shorts followed by one Int32 strategosId. Read discards the
 * shorts before taking the id, which leaves the reader just past the message.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2008/6003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_CG_COMPOUND_6003 : ProtocolBase
{
    public C2008_CG_COMPOUND_6003()
    {
    }

    public Int32 strategosId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        strategosId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2008);
        wnp.Write((Int16)6003);
        wnp.Write(strategosId);
    }
}

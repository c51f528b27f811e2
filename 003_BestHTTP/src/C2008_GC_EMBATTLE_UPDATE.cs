/*
 * Message 2008/6020 holds a status short and an Int32 strategosId, with no list. Read skips the
 * two header shorts first, and Write puts 2008 and 6020 there.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2008/6020, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_GC_EMBATTLE_UPDATE : ProtocolBase
{
    /// <summary>
    /// The joined header pair: 2008 * 10000 + 6020 = 20086020.
    /// </summary>
    public const int CmdKey = 20086020;
    public C2008_GC_EMBATTLE_UPDATE()
    {
    }

    public Int16 status { get; set; }
    public Int32 strategosId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        strategosId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2008);
        wnp.Write((Int16)6020);
        wnp.Write(status);
        wnp.Write(strategosId);
    }
}

/*
 * Message 2008/6012 carries a single Int32 strategosId after the header shorts. Read takes the id,
 * and Write sends 2008, 6012 and then the id.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2008/6012, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_GC_STRATEGOS_MAIN : ProtocolBase
{
    /// <summary>
    /// The header pair as one number: 2008 * 10000 + 6012.
    /// </summary>
    public const int CmdKey = 20086012;
    public C2008_GC_STRATEGOS_MAIN()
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
        wnp.Write((Int16)6012);
        wnp.Write(strategosId);
    }
}

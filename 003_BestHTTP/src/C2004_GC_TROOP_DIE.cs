/*
 * Moves one visualId integer between the stream and the object. Read skips the two header shorts,
 * and Write emits 2004 and 1017 before the value.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1017, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_TROOP_DIE : ProtocolBase
{
    /// <summary>
    /// Packs the two header codes: 2004 * 10000 + 1017 = 20041017.
    /// </summary>
    public const int CmdKey = 20041017;
    public C2004_GC_TROOP_DIE()
    {
    }

    public Int32 visualId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        visualId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1017);
        wnp.Write(visualId);
    }
}

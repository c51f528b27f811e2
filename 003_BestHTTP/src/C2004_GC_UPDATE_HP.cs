/*
 * Converts one message of three integers, visualId, hp and maxHp, between the stream and its
 * properties. Read takes them after the two header shorts, and Write sends them after 2004 and
 * 1018 in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1018, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_UPDATE_HP : ProtocolBase
{
    /// <summary>
    /// Equals 2004 * 10000 + 1018.
    /// </summary>
    public const int CmdKey = 20041018;
    public C2004_GC_UPDATE_HP()
    {
    }

    public Int32 visualId { get; set; }
    public Int32 hp { get; set; }
    public Int32 maxHp { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        visualId = rnp.ReadInt();
        hp = rnp.ReadInt();
        maxHp = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1018);
        wnp.Write(visualId);
        wnp.Write(hp);
        wnp.Write(maxHp);
    }
}

/*
 * Moves objectId and state, two integers, between the stream and the object. Read reads them after
 * skipping the two header shorts, and Write sends them after 2004 and 1055.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1055, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_NEXT_FIGHT_STATE : ProtocolBase
{
    /// <summary>
    /// Joins the header codes: 2004 * 10000 + 1055 = 20041055.
    /// </summary>
    public const int CmdKey = 20041055;
    public C2004_GC_NEXT_FIGHT_STATE()
    {
    }

    public Int32 objectId { get; set; }
    public Int32 state { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        objectId = rnp.ReadInt();
        state = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1055);
        wnp.Write(objectId);
        wnp.Write(state);
    }
}

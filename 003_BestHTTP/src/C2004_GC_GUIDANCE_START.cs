/*
 * Moves one guidanceId integer between the stream and the object. Read passes over the two header
 * shorts before reading it, and Write emits 2004 and 1044 ahead of it.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1044, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_GUIDANCE_START : ProtocolBase
{
    /// <summary>
    /// Built from the header codes: 2004 * 10000 + 1044.
    /// </summary>
    public const int CmdKey = 20041044;
    public C2004_GC_GUIDANCE_START()
    {
    }

    public Int32 guidanceId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        guidanceId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1044);
        wnp.Write(guidanceId);
    }
}

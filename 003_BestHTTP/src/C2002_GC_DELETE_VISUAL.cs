/*
 * Carries a single Int32 visualId after header 2002/1005. Read discards the two header values
 * before taking visualId, and Write puts it in the same position.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2002/1005, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2002_GC_DELETE_VISUAL : ProtocolBase
{
    /// <summary>
    /// 2002 * 10000 + 1005 = 20021005.
    /// </summary>
    public const int CmdKey = 20021005;
    public C2002_GC_DELETE_VISUAL()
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
        wnp.Write((Int16)2002);
        wnp.Write((Int16)1005);
        wnp.Write(visualId);
    }
}

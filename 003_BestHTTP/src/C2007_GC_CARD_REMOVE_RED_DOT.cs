/*
 * Message 2007/6052 has no body. Write sends only the two shorts 2007 and 6052, and Read consumes
 * two shorts and keeps neither.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2007/6052: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2007_GC_CARD_REMOVE_RED_DOT : ProtocolBase
{
    /// <summary>
    /// Equals the two header shorts joined: 2007 * 10000 + 6052.
    /// </summary>
    public const int CmdKey = 20076052;
    public C2007_GC_CARD_REMOVE_RED_DOT()
    {
    }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2007);
        wnp.Write((Int16)6052);
    }
}

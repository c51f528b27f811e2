/*
 * Message 2053/1002 has no body: Read skips the two header shorts unchecked, and Write sends just
 * the two constants.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2053/1002: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2053_GC_LOSER_DIAL : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2053 * 10000 + 1002 = 20531002.
    /// </summary>
    public const int CmdKey = 20531002;
    public C2053_GC_LOSER_DIAL()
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
        wnp.Write((Int16)2053);
        wnp.Write((Int16)1002);
    }
}

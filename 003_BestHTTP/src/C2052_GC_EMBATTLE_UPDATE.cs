/*
 * Message 2052/8102 has no body: Read consumes the two header shorts and ignores them, and Write
 * emits only those two constants.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2052/8102: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2052_GC_EMBATTLE_UPDATE : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2052 * 10000 + 8102 = 20528102.
    /// </summary>
    public const int CmdKey = 20528102;
    public C2052_GC_EMBATTLE_UPDATE()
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
        wnp.Write((Int16)2052);
        wnp.Write((Int16)8102);
    }
}

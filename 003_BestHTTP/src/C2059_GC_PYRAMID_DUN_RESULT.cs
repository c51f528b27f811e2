/*
 * Message 2059/1007 has no body: Read consumes the two header shorts and discards them, and Write
 * emits only the two constants.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2059/1007: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2059_GC_PYRAMID_DUN_RESULT : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2059 * 10000 + 1007 = 20591007.
    /// </summary>
    public const int CmdKey = 20591007;
    public C2059_GC_PYRAMID_DUN_RESULT()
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
        wnp.Write((Int16)2059);
        wnp.Write((Int16)1007);
    }
}

/*
 * Message 2057/1004 has no body: Read skips the two header shorts, and Write emits just those two
 * constants.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2057/1004: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2057_GC_CONVERT_JEWEL : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2057 * 10000 + 1004 = 20571004.
    /// </summary>
    public const int CmdKey = 20571004;
    public C2057_GC_CONVERT_JEWEL()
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
        wnp.Write((Int16)2057);
        wnp.Write((Int16)1004);
    }
}

/*
 * Message 2054/1005 has no body: Read consumes the two header shorts and discards them, and Write
 * emits only the two constants.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2054/1005: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2054_GC_RICH_REPLACE_DIAL : ProtocolBase
{
    /// <summary>
    /// Code times 10000 plus sub-code: 2054 * 10000 + 1005 = 20541005.
    /// </summary>
    public const int CmdKey = 20541005;
    public C2054_GC_RICH_REPLACE_DIAL()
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
        wnp.Write((Int16)2054);
        wnp.Write((Int16)1005);
    }
}

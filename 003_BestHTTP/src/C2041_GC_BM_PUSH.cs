/*
 * Serializes message 2041/1002, whose payload is empty: Write emits the Int16 values 2041 and
 * 1002, and Read consumes two shorts and keeps neither.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2041/1002: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2041_GC_BM_PUSH : ProtocolBase
{
    /// <summary>
    /// 20411002 is 2041 followed by 1002.
    /// </summary>
    public const int CmdKey = 20411002;
    public C2041_GC_BM_PUSH()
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
        wnp.Write((Int16)2041);
        wnp.Write((Int16)1002);
    }
}

/*
 * Serializes message 2037/1008, which has no fields: Write emits the Int16 values 2037 and 1008,
 * and Read consumes two shorts and keeps neither of them.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2037/1008: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2037_GC_BM_PUSH_NEW_EVENT : ProtocolBase
{
    /// <summary>
    /// 20371008 is 2037 followed by 1008.
    /// </summary>
    public const int CmdKey = 20371008;
    public C2037_GC_BM_PUSH_NEW_EVENT()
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
        wnp.Write((Int16)2037);
        wnp.Write((Int16)1008);
    }
}

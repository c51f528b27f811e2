/*
 * Serializes message 2035/1058 with an empty payload: Write emits the Int16 values 2035 and 1058,
 * and Read consumes two shorts and keeps neither.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1058: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_GET_MEMBERS : ProtocolBase
{
    /// <summary>
    /// 20351058 is 2035 followed by 1058.
    /// </summary>
    public const int CmdKey = 20351058;
    public C2035_GC_GET_MEMBERS()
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
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1058);
    }
}

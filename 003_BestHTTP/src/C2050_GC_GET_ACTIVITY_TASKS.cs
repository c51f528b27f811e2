/*
 * Message 2050/1008 that is just its header. Write sends 2050 and 1008, and Read pulls two shorts
 * off the packet and keeps neither.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2050/1008: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2050_GC_GET_ACTIVITY_TASKS : ProtocolBase
{
    /// <summary>
    /// 2050 × 10000 + 1008 = 20501008.
    /// </summary>
    public const int CmdKey = 20501008;
    public C2050_GC_GET_ACTIVITY_TASKS()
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
        wnp.Write((Int16)2050);
        wnp.Write((Int16)1008);
    }
}

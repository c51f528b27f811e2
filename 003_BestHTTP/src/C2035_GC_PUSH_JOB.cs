/*
 * Maps message 2035/1026 to a single Int32 job field placed after the two header shorts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1026, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_PUSH_JOB : ProtocolBase
{
    /// <summary>
    /// 20351026 is 2035 followed by 1026, the two values Write emits.
    /// </summary>
    public const int CmdKey = 20351026;
    public C2035_GC_PUSH_JOB()
    {
    }

    public Int32 job { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        job = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1026);
        wnp.Write(job);
    }
}

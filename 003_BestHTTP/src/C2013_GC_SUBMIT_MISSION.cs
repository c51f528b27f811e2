/*
 * Carries a status short and then a 32-bit mission id after the 2013/1004 header, in the same
 * order in Read and Write.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2013/1004, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2013_GC_SUBMIT_MISSION : ProtocolBase
{
    /// <summary>
    /// 2013 * 10000 + 1004 = 20131004.
    /// </summary>
    public const int CmdKey = 20131004;
    public C2013_GC_SUBMIT_MISSION()
    {
    }

    public Int16 status { get; set; }
    public Int32 missionId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Status comes first, as Write emits it. Reading missionId first would take the wrong
        // bytes for both fields.
        status = rnp.ReadShort();
        missionId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2013);
        wnp.Write((Int16)1004);
        wnp.Write(status);
        wnp.Write(missionId);
    }
}

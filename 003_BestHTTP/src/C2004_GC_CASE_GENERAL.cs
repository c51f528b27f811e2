/*
 * Handles message 2004/1009, which has an Int16 status, an Int32 generalSkillId and an Int64
 * nextTime. Read and Write handle the three in that order after the header.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1009, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_CASE_GENERAL : ProtocolBase
{
    /// <summary>
    /// 2004 * 10000 + 1009 = 20041009.
    /// </summary>
    public const int CmdKey = 20041009;
    public C2004_GC_CASE_GENERAL()
    {
    }

    public Int16 status { get; set; }
    public Int32 generalSkillId { get; set; }
    public Int64 nextTime { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The fields have mixed widths (16, 32 and 64 bits), so each read must use the width Write
        // used for the same field, in the same order.
        status = rnp.ReadShort();
        generalSkillId = rnp.ReadInt();
        nextTime = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1009);
        wnp.Write(status);
        wnp.Write(generalSkillId);
        wnp.Write(nextTime);
    }
}

/*
 * Handles message 2004/1052: an Int16 status followed by five Int32 fields. Three of those fields
 * (attackId, targetId, triggerSkillId) match the fields of the 2004/1053 request. Read and Write
 * walk all six fields in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1052, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_CAN_TRIGGER_SKILL : ProtocolBase
{
    /// <summary>
    /// 2004 * 10000 + 1052 = 20041052.
    /// </summary>
    public const int CmdKey = 20041052;
    public C2004_GC_CAN_TRIGGER_SKILL()
    {
    }

    public Int16 status { get; set; }
    public Int32 attackId { get; set; }
    public Int32 targetId { get; set; }
    public Int32 triggerSkillId { get; set; }
    public Int32 rootSkillModelId { get; set; }
    public Int32 moduleSkillModelId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // status is an Int16 and comes first, so ReadShort must precede the five ReadInt calls.
        // Reordering them would shift every later value.
        status = rnp.ReadShort();
        attackId = rnp.ReadInt();
        targetId = rnp.ReadInt();
        triggerSkillId = rnp.ReadInt();
        rootSkillModelId = rnp.ReadInt();
        moduleSkillModelId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1052);
        wnp.Write(status);
        wnp.Write(attackId);
        wnp.Write(targetId);
        wnp.Write(triggerSkillId);
        wnp.Write(rootSkillModelId);
        wnp.Write(moduleSkillModelId);
    }
}

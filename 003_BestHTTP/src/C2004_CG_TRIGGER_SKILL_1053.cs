/*
 * Carries request 2004/1053 as three Int32 fields, attackId, targetId and triggerSkillId. They are
 * written and read in that order after the header.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2004/1053, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_CG_TRIGGER_SKILL_1053 : ProtocolBase
{
    public C2004_CG_TRIGGER_SKILL_1053()
    {
    }

    /// <summary>
    /// The 2004/1052 message also carries these three fields, after its status.
    /// </summary>
    public Int32 attackId { get; set; }
    public Int32 targetId { get; set; }
    public Int32 triggerSkillId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // These reads must stay in the order Write emits the fields.
        attackId = rnp.ReadInt();
        targetId = rnp.ReadInt();
        triggerSkillId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1053);
        wnp.Write(attackId);
        wnp.Write(targetId);
        wnp.Write(triggerSkillId);
    }
}

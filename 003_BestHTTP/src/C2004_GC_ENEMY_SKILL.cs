/*
 * Carries the enemy's general-skill use, 2004/1040; EnemyActionVO.SetData parses skillId into a
 * GeneralSkillDataVO from the skill-level table. Read consumes module and code, then status and
 * skillId, matching Write's order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1040, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_ENEMY_SKILL : ProtocolBase
{
    /// <summary>
    /// 2004 * 10000 + 1040, the key form ProtocolBase uses.
    /// </summary>
    public const int CmdKey = 20041040;
    public C2004_GC_ENEMY_SKILL()
    {
    }

    public Int16 status { get; set; }

    public Int32 skillId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        skillId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1040);
        wnp.Write(status);
        wnp.Write(skillId);
    }
}

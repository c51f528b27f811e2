/*
 * Converts one message of three integers, ownerId, rootSkillId and currentSkillModelId, between
 * the stream and its properties. Read and Write must list them in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1013, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_REMOVE_BUFF : ProtocolBase
{
    /// <summary>
    /// Packs the two header codes Write emits: 2004 * 10000 + 1013 = 20041013.
    /// </summary>
    public const int CmdKey = 20041013;
    public C2004_GC_REMOVE_BUFF()
    {
    }

    public Int32 ownerId { get; set; }
    public Int32 rootSkillId { get; set; }
    public Int32 currentSkillModelId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        ownerId = rnp.ReadInt();
        rootSkillId = rnp.ReadInt();
        currentSkillModelId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1013);
        wnp.Write(ownerId);
        wnp.Write(rootSkillId);
        wnp.Write(currentSkillModelId);
    }
}

/*
 * Carries an Int16 status, the Int32 values rootSkillId, rootSkillModelId, currentSkillModelId and
 * ownerId, the Single values ownerX and ownerY, and an Int32 triggerId. Write emits the header
 * shorts 2004 and 1060 and then these eight fields, and Read skips two shorts and reads them back
 * in the same sequence.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2004_GC_PUSH_SKILL : ProtocolBase
{
    /// <summary>
    /// Equals 2004 * 10000 + 1060, matching the header that Write emits.
    /// </summary>
    public const int CmdKey = 20041060;
    public C2004_GC_PUSH_SKILL()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    public Int32 rootSkillId
    {
        get;set;
    }   
    public Int32 rootSkillModelId
    {
        get;set;
    }   
    public Int32 currentSkillModelId
    {
        get;set;
    }   
    public Int32 ownerId
    {
        get;set;
    }   
    public Single ownerX
    {
        get;set;
    }   
    public Single ownerY
    {
        get;set;
    }   
    public Int32 triggerId
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        rootSkillId = rnp.ReadInt();
        rootSkillModelId = rnp.ReadInt();
        currentSkillModelId = rnp.ReadInt();
        ownerId = rnp.ReadInt();
        // The two Single values sit between ownerId and triggerId, so these ReadFloat calls must
        // stay in step with the two Write calls for ownerX and ownerY.
        ownerX = rnp.ReadFloat();
        ownerY = rnp.ReadFloat();
        triggerId = rnp.ReadInt();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2004);
            wnp.Write((Int16)1060);
            wnp.Write(status);
            wnp.Write(rootSkillId);
            wnp.Write(rootSkillModelId);
            wnp.Write(currentSkillModelId);
            wnp.Write(ownerId);
            wnp.Write(ownerX);
            wnp.Write(ownerY);
            wnp.Write(triggerId);
    }
}

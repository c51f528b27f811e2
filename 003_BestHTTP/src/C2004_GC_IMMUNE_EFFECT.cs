/*
 * Serializes status as an Int16, and targetId and immune_state as Int32 values, under the header
 * shorts 2004 and 1059. Read skips two shorts and then fills the three fields in the order Write
 * uses.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2004_GC_IMMUNE_EFFECT : ProtocolBase
{
    /// <summary>
    /// Equals 2004 * 10000 + 1059, Write's header pair.
    /// </summary>
    public const int CmdKey = 20041059;
    public C2004_GC_IMMUNE_EFFECT()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    public Int32 targetId
    {
        get;set;
    }   
    public Int32 immune_state
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        targetId = rnp.ReadInt();
        // immune_state comes last, so any added field must go after it in both Read and Write.
        immune_state = rnp.ReadInt();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2004);
            wnp.Write((Int16)1059);
            wnp.Write(status);
            wnp.Write(targetId);
            wnp.Write(immune_state);
    }
}

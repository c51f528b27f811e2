/*
 * Carries an Int16 status and three Int32 values, specialId, targetX and targetY, in a fixed
 * order. Write emits the header shorts 2004 and 1065 and then the fields, and Read skips two
 * header shorts and reads the fields back in that same order.
 */
using Net.Package;
using System.Reflection;
using System;

[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_ADD_SCENE_SPECIAL : ProtocolBase
{
    /// <summary>
    /// Equals 2004 * 10000 + 1065, the two header shorts that Write emits.
    /// </summary>
    public const int CmdKey = 20041065;
    public C2004_GC_ADD_SCENE_SPECIAL()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    public Int32 specialId
    {
        get;set;
    }   
    public Int32 targetX
    {
        get;set;
    }   
    public Int32 targetY
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        specialId = rnp.ReadInt();
        targetX = rnp.ReadInt();
        targetY = rnp.ReadInt();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2004);
            wnp.Write((Int16)1065);
            wnp.Write(status);
            wnp.Write(specialId);
            wnp.Write(targetX);
            wnp.Write(targetY);
    }
}

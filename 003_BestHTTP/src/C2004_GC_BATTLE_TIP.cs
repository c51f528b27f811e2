/*
 * Encodes status as an Int16, followed by type, cardId and tipId as Int32 values. Write prefixes
 * the header shorts 2004 and 1061, and Read skips two shorts and then reads the four fields in the
 * order Write produced them.
 */
using Net.Package;
using System.Reflection;
using System;

[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_BATTLE_TIP : ProtocolBase
{
    /// <summary>
    /// Equals 2004 * 10000 + 1061, the header pair that Write emits.
    /// </summary>
    public const int CmdKey = 20041061;
    public C2004_GC_BATTLE_TIP()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    public Int32 type
    {
        get;set;
    }   
    public Int32 cardId
    {
        get;set;
    }   
    public Int32 tipId
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        type = rnp.ReadInt();
        cardId = rnp.ReadInt();
        tipId = rnp.ReadInt();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2004);
            wnp.Write((Int16)1061);
            wnp.Write(status);
            wnp.Write(type);
            wnp.Write(cardId);
            wnp.Write(tipId);
    }
}

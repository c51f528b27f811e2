/*
 * Holds an Int16 status and an Int64 playerId after the header shorts 2009 and 6098. Read skips
 * those two shorts, keeping them only in locals, then reads status and playerId in Write's order.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_GC_FRIEND_REMOVE_PUSH : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6098, matching the header that Write emits.
    /// </summary>
    public const int CmdKey = 20096098;
    public C2009_GC_FRIEND_REMOVE_PUSH()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    public Int64 playerId
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        playerId = rnp.ReadLong();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6098);
            wnp.Write(status);
            wnp.Write(playerId);
    }
}

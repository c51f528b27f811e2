/*
 * Carries an Int16 status and an Int64 playerId after the header shorts 2009 and 6083. Read skips
 * the two shorts and reads status and then playerId, the same sequence that Write emits.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_GC_FRIEND_LINE_DOWN : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6083, matching Write's header.
    /// </summary>
    public const int CmdKey = 20096083;
    public C2009_GC_FRIEND_LINE_DOWN()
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
            wnp.Write((Int16)6083);
            wnp.Write(status);
            wnp.Write(playerId);
    }
}

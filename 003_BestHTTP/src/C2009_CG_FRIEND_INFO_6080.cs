/*
 * Wraps an Int64 playerId after the header shorts 2009 and 6080. Read skips the two shorts and
 * then reads the long, and Write mirrors that order, so a new field must be added to both methods.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_CG_FRIEND_INFO_6080 : ProtocolBase
{
    public C2009_CG_FRIEND_INFO_6080()
    {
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
        playerId = rnp.ReadLong();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6080);
            wnp.Write(playerId);
    }
}

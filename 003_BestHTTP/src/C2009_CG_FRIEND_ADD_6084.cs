/*
 * Sends one Int64 playerId after the header shorts 2009 and 6084. Read skips the two header shorts
 * and reads playerId with ReadLong to match the Int64 write, so the field's type must not change
 * on one side alone.
 */
using Net.Package;
using System.Reflection;
using System;

[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_CG_FRIEND_ADD_6084 : ProtocolBase
{
    public C2009_CG_FRIEND_ADD_6084()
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
            wnp.Write((Int16)6084);
            wnp.Write(playerId);
    }
}

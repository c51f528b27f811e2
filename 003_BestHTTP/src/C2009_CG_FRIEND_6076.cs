/*
 * Message with no payload: Write emits only the header shorts 2009 and 6076, and Read consumes
 * just those two shorts and keeps nothing from them.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_CG_FRIEND_6076 : ProtocolBase
{
    public C2009_CG_FRIEND_6076()
    {
    }
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6076);
    }
}

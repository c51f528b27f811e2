/*
 * Payload-free message: Write emits only the Int16 header values 2009 and 6078, and Read reads two
 * shorts into locals and stops there.
 */
using Net.Package;
using System.Reflection;
using System;

[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_CG_FRIEND_RECOMMEND_6078 : ProtocolBase
{
    public C2009_CG_FRIEND_RECOMMEND_6078()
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
            wnp.Write((Int16)6078);
    }
}

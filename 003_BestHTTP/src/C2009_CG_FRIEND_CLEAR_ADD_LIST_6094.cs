/*
 * Header-only message: Write sends 2009 and then 6094 as two Int16 values, and Read consumes two
 * shorts into locals, with no properties to fill.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_CG_FRIEND_CLEAR_ADD_LIST_6094 : ProtocolBase
{
    public C2009_CG_FRIEND_CLEAR_ADD_LIST_6094()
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
            wnp.Write((Int16)6094);
    }
}

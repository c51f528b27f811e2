/*
 * Empty-payload message: Write puts out just the header shorts 2009 and 6092, and Read takes those
 * two shorts into locals and reads nothing further from the stream.
 */
using Net.Package;
using System.Reflection;
using System;

[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_CG_FRIEND_ADD_LIST_6092 : ProtocolBase
{
    public C2009_CG_FRIEND_ADD_LIST_6092()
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
            wnp.Write((Int16)6092);
    }
}

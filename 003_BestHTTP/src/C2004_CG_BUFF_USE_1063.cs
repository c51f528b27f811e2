/*
 * Serializes a single Int32 id under the header shorts 2004 and 1063, and Read skips those two
 * header shorts before taking id, so both methods must keep the same field order.
 */
using Net.Package;
using System.Reflection;
using System;

[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_CG_BUFF_USE_1063 : ProtocolBase
{
    public C2004_CG_BUFF_USE_1063()
    {
    }
    
    public Int32 id
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        id = rnp.ReadInt();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2004);
            wnp.Write((Int16)1063);
            wnp.Write(id);
    }
}

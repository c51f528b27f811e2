/*
 * Round-trips a single Int16 status after the header shorts 2009 and 6095. Read throws away the
 * two header shorts and then reads status, mirroring Write's three writes.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_GC_FRIEND_CLEAR_ADD_LIST : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6095, Write's header pair.
    /// </summary>
    public const int CmdKey = 20096095;
    public C2009_GC_FRIEND_CLEAR_ADD_LIST()
    {
    }
    
    public Int16 status
    {
        get;set;
    }   
    
    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6095);
            wnp.Write(status);
    }
}

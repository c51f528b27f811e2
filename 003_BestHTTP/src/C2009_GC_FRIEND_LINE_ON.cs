/*
 * Holds an Int16 status and an Int64 playerId behind the header shorts 2009 and 6082. Read passes
 * over two shorts before reading both fields in Write's order, so the two methods change together.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_GC_FRIEND_LINE_ON : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6082, the header that Write emits.
    /// </summary>
    public const int CmdKey = 20096082;
    public C2009_GC_FRIEND_LINE_ON()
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
            wnp.Write((Int16)6082);
            wnp.Write(status);
            wnp.Write(playerId);
    }
}

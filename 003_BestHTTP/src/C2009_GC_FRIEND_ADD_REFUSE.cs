/*
 * Carries an Int16 status and an Int64 playerId behind the header shorts 2009 and 6090. Read
 * discards two header shorts and then reads status and playerId, exactly the sequence that Write
 * emits.
 */
using Net.Package;
using System.Reflection;
using System;

[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_GC_FRIEND_ADD_REFUSE : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6090, matching Write's header.
    /// </summary>
    public const int CmdKey = 20096090;
    public C2009_GC_FRIEND_ADD_REFUSE()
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
            wnp.Write((Int16)6090);
            wnp.Write(status);
            wnp.Write(playerId);
    }
}

/*
 * Holds an Int16 status, an Int64 playerId and a playerName string under the header shorts 2009
 * and 6091. Read skips two shorts and reads the three fields in the order Write emits them, with
 * the string last, so each method must keep that sequence when fields are added.
 */
using Net.Package;
using System.Reflection;
using System;

[System.Reflection.ObfuscationAttribute(Exclude=true)]
[CustomLuaClassAttribute]
public class C2009_GC_FRIEND_ADD_REFUSE_PUSH : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6091, the header pair that Write emits.
    /// </summary>
    public const int CmdKey = 20096091;
    public C2009_GC_FRIEND_ADD_REFUSE_PUSH()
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
    public string playerName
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
        playerName = rnp.ReadString();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6091);
            wnp.Write(status);
            wnp.Write(playerId);
            wnp.Write(playerName);
    }
}

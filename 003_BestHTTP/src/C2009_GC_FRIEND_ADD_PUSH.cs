/*
 * Serializes status as an Int16, playerId as an Int64, playerName as a string, icon as an Int32,
 * country as a Byte and createTime as an Int64. Write prefixes the header shorts 2009 and 6086,
 * and Read skips two shorts before reading the six fields in the order Write uses.
 */
using Net.Package;
using System.Reflection;
using System;

[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_GC_FRIEND_ADD_PUSH : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6086, the header that Write emits.
    /// </summary>
    public const int CmdKey = 20096086;
    public C2009_GC_FRIEND_ADD_PUSH()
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
    public Int32 icon
    {
        get;set;
    }   
    public Byte country
    {
        get;set;
    }   
    public Int64 createTime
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
        icon = rnp.ReadInt();
        country = rnp.ReadByte();
        // createTime is read with ReadLong to match the Int64 write, and it stays last, after the
        // single-byte country.
        createTime = rnp.ReadLong();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6086);
            wnp.Write(status);
            wnp.Write(playerId);
            wnp.Write(playerName);
            wnp.Write(icon);
            wnp.Write((byte)country);
            wnp.Write(createTime);
    }
}

/*
 * Serializes an Int16 status, an Int64 playerId, a playerName string, an Int32 sword, three Byte
 * fields (country, level and vipLevel), an Int32 icon and a Byte onLineType. Write emits the
 * header shorts 2009 and 6088 before these fields, and Read skips two shorts and reads every field
 * back in the same order.
 */
using Net.Package;
using System.Reflection;
using System;

[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2009_GC_FRIEND_ADD_AGREE : ProtocolBase
{
    /// <summary>
    /// Equals 2009 * 10000 + 6088, the header pair that Write emits.
    /// </summary>
    public const int CmdKey = 20096088;
    public C2009_GC_FRIEND_ADD_AGREE()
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
    public Int32 sword
    {
        get;set;
    }   
    public Byte country
    {
        get;set;
    }   
    public Byte level
    {
        get;set;
    }   
    public Byte vipLevel
    {
        get;set;
    }   
    public Int32 icon
    {
        get;set;
    }   
    public Byte onLineType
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
        sword = rnp.ReadInt();
        country = rnp.ReadByte();
        level = rnp.ReadByte();
        vipLevel = rnp.ReadByte();
        icon = rnp.ReadInt();
        onLineType = rnp.ReadByte();
        
    }
    
    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
            wnp.Write((Int16)2009);
            wnp.Write((Int16)6088);
            wnp.Write(status);
            wnp.Write(playerId);
            wnp.Write(playerName);
            wnp.Write(sword);
            // Each Byte field is written as byte and read with ReadByte; the read and write types
            // must match, or icon and onLineType after them are read from the wrong position.
            wnp.Write((byte)country);
            wnp.Write((byte)level);
            wnp.Write((byte)vipLevel);
            wnp.Write(icon);
            wnp.Write((byte)onLineType);
    }
}

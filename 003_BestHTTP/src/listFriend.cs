/*
 * Serializes one friend entry with no lengths or tags: Read takes the fields in the order Write
 * puts them, so both runs of calls must stay aligned or every later field is misread.
 */
using Net.Package;
using System;

/// <summary>
/// A record of the messages: a friend. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listFriend
{
    public Int64 playerId { get; set; }
    public string playerName { get; set; }
    public Int32 sword { get; set; }
    /// <summary>
    /// country, level, vipLevel and onLineType are single bytes, so each holds 0 to 255, while
    /// sword and icon are 32-bit and playerId 64-bit.
    /// </summary>
    public Byte country { get; set; }
    public Byte level { get; set; }
    public Byte vipLevel { get; set; }
    public Int32 icon { get; set; }
    public Byte onLineType { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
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
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(playerId);
        wnp.Write(playerName);
        wnp.Write(sword);
        wnp.Write(country);
        wnp.Write(level);
        wnp.Write(vipLevel);
        wnp.Write(icon);
        wnp.Write(onLineType);
    }
}

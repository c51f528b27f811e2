using Net.Package;
using System;

/// <summary>
/// A record of the messages: a friend request message. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listFriendMsg
{
    public Int64 playerId { get; set; }
    public string playerName { get; set; }
    public Int32 icon { get; set; }
    public Byte country { get; set; }
    public Int64 createTime { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        playerId = rnp.ReadLong();
        playerName = rnp.ReadString();
        icon = rnp.ReadInt();
        country = rnp.ReadByte();
        createTime = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(playerId);
        wnp.Write(playerName);
        wnp.Write(icon);
        wnp.Write(country);
        wnp.Write(createTime);
    }
}

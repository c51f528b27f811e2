using Net.Package;
using System;

/// <summary>
/// A record of the messages: a member on a gang war point. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class ListGangWarMember
{
    public Int64 playerId { get; set; }
    public string playerName { get; set; }
    public Int32 iconId { get; set; }
    public Int32 level { get; set; }
    public Byte state { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        playerId = rnp.ReadLong();
        playerName = rnp.ReadString();
        iconId = rnp.ReadInt();
        level = rnp.ReadInt();
        state = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(playerId);
        wnp.Write(playerName);
        wnp.Write(iconId);
        wnp.Write(level);
        wnp.Write(state);
    }
}

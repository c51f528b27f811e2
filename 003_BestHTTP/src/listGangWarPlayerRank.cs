using Net.Package;
using System;

/// <summary>
/// A record of the messages: a player of the gang war ranking. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listGangWarPlayerRank
{
    public Int32 rank { get; set; }
    public Int64 playerId { get; set; }
    public string playerName { get; set; }
    public Int32 level { get; set; }
    public Int32 sword { get; set; }
    public string gangName { get; set; }
    public Int32 gangIcon { get; set; }
    public Int32 score { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        rank = rnp.ReadInt();
        playerId = rnp.ReadLong();
        playerName = rnp.ReadString();
        level = rnp.ReadInt();
        sword = rnp.ReadInt();
        gangName = rnp.ReadString();
        gangIcon = rnp.ReadInt();
        score = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(rank);
        wnp.Write(playerId);
        wnp.Write(playerName);
        wnp.Write(level);
        wnp.Write(sword);
        wnp.Write(gangName);
        wnp.Write(gangIcon);
        wnp.Write(score);
    }
}

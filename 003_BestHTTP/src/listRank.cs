using Net.Package;
using System;

/// <summary>
/// A record of the messages: a row of a ranking board: the player, his place, score and grade. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listRank
{
    public Int64 playerId { get; set; }
    public string playerName { get; set; }
    public Int32 icon { get; set; }
    public Int32 ranking { get; set; }
    public Int32 score { get; set; }
    public Int32 danGrading { get; set; }
    public Byte status { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        playerId = rnp.ReadLong();
        playerName = rnp.ReadString();
        icon = rnp.ReadInt();
        ranking = rnp.ReadInt();
        score = rnp.ReadInt();
        danGrading = rnp.ReadInt();
        status = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(playerId);
        wnp.Write(playerName);
        wnp.Write(icon);
        wnp.Write(ranking);
        wnp.Write(score);
        wnp.Write(danGrading);
        wnp.Write(status);
    }
}

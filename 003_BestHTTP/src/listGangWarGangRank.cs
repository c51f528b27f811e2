using Net.Package;
using System;

/// <summary>
/// A record of the messages: a gang of the gang war ranking. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listGangWarGangRank
{
    public Int32 rank { get; set; }
    public Int64 gangId { get; set; }
    public string gangName { get; set; }
    public Int32 gangIcon { get; set; }
    public Int32 gangLevel { get; set; }
    public string leaderName { get; set; }
    public Int32 pointCount { get; set; }
    public Int32 score { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        rank = rnp.ReadInt();
        gangId = rnp.ReadLong();
        gangName = rnp.ReadString();
        gangIcon = rnp.ReadInt();
        gangLevel = rnp.ReadInt();
        leaderName = rnp.ReadString();
        pointCount = rnp.ReadInt();
        score = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(rank);
        wnp.Write(gangId);
        wnp.Write(gangName);
        wnp.Write(gangIcon);
        wnp.Write(gangLevel);
        wnp.Write(leaderName);
        wnp.Write(pointCount);
        wnp.Write(score);
    }
}

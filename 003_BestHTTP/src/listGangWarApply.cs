using Net.Package;
using System;

/// <summary>
/// A record of the messages: a gang signed up for the gang war. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listGangWarApply
{
    public string gangName { get; set; }
    public string leaderName { get; set; }
    public Int32 iconId { get; set; }
    public Int32 gangLevel { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        gangName = rnp.ReadString();
        leaderName = rnp.ReadString();
        iconId = rnp.ReadInt();
        gangLevel = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(gangName);
        wnp.Write(leaderName);
        wnp.Write(iconId);
        wnp.Write(gangLevel);
    }
}

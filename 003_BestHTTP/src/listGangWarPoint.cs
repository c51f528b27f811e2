using Net.Package;
using System;

/// <summary>
/// A record of the messages: a gang war point with its holder and head counts. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listGangWarPoint
{
    public Int32 point { get; set; }
    public Int64 gangId { get; set; }
    public Byte state { get; set; }
    public Int32 gangMemberCount { get; set; }
    public Int32 enemyCount { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        point = rnp.ReadInt();
        gangId = rnp.ReadLong();
        state = rnp.ReadByte();
        gangMemberCount = rnp.ReadInt();
        enemyCount = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(point);
        wnp.Write(gangId);
        wnp.Write(state);
        wnp.Write(gangMemberCount);
        wnp.Write(enemyCount);
    }
}

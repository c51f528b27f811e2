using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class ListPraise
{
    public string playerName { get; set; }
    public Int32 diamond { get; set; }
    public Int32 tili { get; set; }
    public Byte isPraise { get; set; }
    public Int64 time { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        playerName = rnp.ReadString();
        diamond = rnp.ReadInt();
        tili = rnp.ReadInt();
        isPraise = rnp.ReadByte();
        time = rnp.ReadLong();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(playerName);
        wnp.Write(diamond);
        wnp.Write(tili);
        wnp.Write(isPraise);
        wnp.Write(time);
    }
}

using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listFightCard
{
    public Int32 cardId { get; set; }
    public Int32 cardModelId { get; set; }
    public Byte cardQuality { get; set; }
    public Int16 level { get; set; }
    public Int32 hp { get; set; }
    public Int32 att { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        cardId = rnp.ReadInt();
        cardModelId = rnp.ReadInt();
        cardQuality = rnp.ReadByte();
        level = rnp.ReadShort();
        hp = rnp.ReadInt();
        att = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(cardId);
        wnp.Write(cardModelId);
        wnp.Write(cardQuality);
        wnp.Write(level);
        wnp.Write(hp);
        wnp.Write(att);
    }
}

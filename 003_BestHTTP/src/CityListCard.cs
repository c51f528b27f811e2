using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class CityListCard
{
    public Int32 cardId { get; set; }
    public Byte cardQuality { get; set; }
    public Int16 cardStar { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        cardId = rnp.ReadInt();
        cardQuality = rnp.ReadByte();
        cardStar = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(cardId);
        wnp.Write(cardQuality);
        wnp.Write(cardStar);
    }
}

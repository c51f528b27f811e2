/*
 * Turns one treasure group to and from packet bytes: a type byte, then a 16-bit count, then each
 * listTreasure in turn through that record's own Read or Write.
 */
using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class allTreasuresList
{
    public Byte treasureType { get; set; }
    public listTreasure[] listTreasures { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        treasureType = rnp.ReadByte();
        int listTreasures_length = rnp.ReadShort();
        listTreasures = new listTreasure[listTreasures_length];
        for (int i = 0; i < listTreasures_length; i++)
        {
            listTreasures[i] = new listTreasure();
            listTreasures[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(treasureType);
        // A null array is written as count 0, so after a round trip Read gives back an empty array
        // rather than null.
        int listTreasures_length = listTreasures == null ? 0 : listTreasures.Length;
        wnp.Write((Int16)listTreasures_length);
        for (int i = 0; i < listTreasures_length; i++)
        {
            listTreasures[i].Write(wnp);
        }
    }
}

/*
 * Reads and writes one city entry as a flat run of fields in the same order both ways: an int id,
 * the castellan's long id and name string, two int icons, a byte flag, a long protection end time
 * and an int strategosId.
 */
using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listCity
{
    public Int32 id { get; set; }
    public Int64 castellanId { get; set; }
    public string castellanName { get; set; }
    public Int32 cityIconId { get; set; }
    public Int32 gangIcon { get; set; }
    public Byte isPraise { get; set; }
    public Int64 protectEndTime { get; set; }
    public Int32 strategosId { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        id = rnp.ReadInt();
        castellanId = rnp.ReadLong();
        // The string sits between fixed-width fields, so its encoded length decides where
        // cityIconId starts in the stream.
        castellanName = rnp.ReadString();
        cityIconId = rnp.ReadInt();
        gangIcon = rnp.ReadInt();
        isPraise = rnp.ReadByte();
        protectEndTime = rnp.ReadLong();
        strategosId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(id);
        wnp.Write(castellanId);
        wnp.Write(castellanName);
        wnp.Write(cityIconId);
        wnp.Write(gangIcon);
        wnp.Write(isPraise);
        wnp.Write(protectEndTime);
        wnp.Write(strategosId);
    }
}

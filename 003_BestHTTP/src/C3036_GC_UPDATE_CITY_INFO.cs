/*
 * Carries message 3036/1011 (key 30361011) with a city id and two groups of Int64 id, string name
 * and Int32 icon, the castellan's first and the gang's second. Write and Read walk the fields in
 * one order after the header.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1011, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_UPDATE_CITY_INFO : ProtocolBase
{
    public const int CmdKey = 30361011;
    public C3036_GC_UPDATE_CITY_INFO()
    {
    }

    public Int32 id { get; set; }
    public Int64 castellanId { get; set; }
    public string castellanName { get; set; }
    public Int32 castellanIcon { get; set; }
    public Int64 gangId { get; set; }
    public string gangName { get; set; }
    public Int32 gangIcon { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        id = rnp.ReadInt();
        castellanId = rnp.ReadLong();
        // Each string's length is read from its own Int16 prefix, so everything after
        // castellanName sits at an offset that depends on that string's UTF-8 size. A null name
        // written by Write comes back as "".
        castellanName = rnp.ReadString();
        castellanIcon = rnp.ReadInt();
        gangId = rnp.ReadLong();
        gangName = rnp.ReadString();
        gangIcon = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1011);
        wnp.Write(id);
        wnp.Write(castellanId);
        wnp.Write(castellanName);
        wnp.Write(castellanIcon);
        wnp.Write(gangId);
        wnp.Write(gangName);
        wnp.Write(gangIcon);
    }
}

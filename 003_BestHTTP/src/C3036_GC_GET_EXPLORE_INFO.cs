/*
 * Message 3036/1048 carries three Int32 values after the header: a city id, an explore count and a
 * buy count.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1048, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_GET_EXPLORE_INFO : ProtocolBase
{
    /// <summary>
    /// 3036 × 10000 + 1048 = 30361048.
    /// </summary>
    public const int CmdKey = 30361048;
    public C3036_GC_GET_EXPLORE_INFO()
    {
    }

    public Int32 cityId { get; set; }
    public Int32 exploreCount { get; set; }
    public Int32 buyCount { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // The three values are read in the order Write sends them; changing that order would mix
        // up the two counts.
        cityId = rnp.ReadInt();
        exploreCount = rnp.ReadInt();
        buyCount = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1048);
        wnp.Write(cityId);
        wnp.Write(exploreCount);
        wnp.Write(buyCount);
    }
}

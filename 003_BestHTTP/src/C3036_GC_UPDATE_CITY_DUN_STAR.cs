/*
 * Carries message 3036/1010 (key 30361010) with an Int32 cityDungeon and a byte star. Write emits
 * the header and then both fields; Read skips the header and takes them in the same order, 5 bytes
 * in all.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1010, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_UPDATE_CITY_DUN_STAR : ProtocolBase
{
    public const int CmdKey = 30361010;
    public C3036_GC_UPDATE_CITY_DUN_STAR()
    {
    }

    public Int32 cityDungeon { get; set; }
    public Byte star { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cityDungeon = rnp.ReadInt();
        star = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1010);
        wnp.Write(cityDungeon);
        wnp.Write(star);
    }
}

/*
 * Carries message 3036/1030 (key 30361030) with an Int32 cityId and a byte state. Write emits the
 * header and then both fields; Read skips the header and takes them in the same order, 5 bytes
 * after the header.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1030, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_PUSH_CITY_STATE : ProtocolBase
{
    public const int CmdKey = 30361030;
    public C3036_GC_PUSH_CITY_STATE()
    {
    }

    public Int32 cityId { get; set; }
    public Byte state { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cityId = rnp.ReadInt();
        state = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1030);
        wnp.Write(cityId);
        wnp.Write(state);
    }
}

/*
 * Request 3036/1025 carrying two Int32 fields, cityId followed by type, after the two-value
 * header. Read discards the header values and reads both fields in the order Write sends them.
 */
using Net.Package;
using System;

/// <summary>
/// The request 3036/1025, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_CG_CITY_PRAISE_1025 : ProtocolBase
{
    public C3036_CG_CITY_PRAISE_1025()
    {
    }

    public Int32 cityId { get; set; }
    public Int32 type { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // These are consumed only to reach the body, and their values go unchecked.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cityId = rnp.ReadInt();
        type = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1025);
        wnp.Write(cityId);
        wnp.Write(type);
    }
}

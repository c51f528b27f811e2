/*
 * Request 3036/1015 sends one Int32 city id, led by the Int16 module code 3036 and the sub-code
 * 1015.
 */
using Net.Package;
using System;

/// <summary>
/// The request 3036/1015, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_CG_MANY_EXPLORE_CITY_1015 : ProtocolBase
{
    public C3036_CG_MANY_EXPLORE_CITY_1015()
    {
    }

    public Int32 cityId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // These two shorts are read and thrown away so that the next read lands on the id.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cityId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1015);
        wnp.Write(cityId);
    }
}

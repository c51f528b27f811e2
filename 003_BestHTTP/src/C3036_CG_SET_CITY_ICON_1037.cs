/*
 * Request 3036/1037 carries a single Int32 icon id, written after the Int16 codes 3036 and 1037.
 */
using Net.Package;
using System;

/// <summary>
/// The request 3036/1037, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_CG_SET_CITY_ICON_1037 : ProtocolBase
{
    public C3036_CG_SET_CITY_ICON_1037()
    {
    }

    public Int32 iconId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        // The header shorts are consumed and ignored; only the icon id is kept.
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        iconId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1037);
        wnp.Write(iconId);
    }
}

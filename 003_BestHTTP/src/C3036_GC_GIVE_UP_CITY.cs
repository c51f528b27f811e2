/*
 * Carries message 3036/1056 (key 30361056, that is 3036 * 10000 + 1056) with an Int16 status and
 * an Int32 cityId. Write puts the header and then both fields; Read skips the header and must take
 * status before cityId, matching Write's order byte for byte.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1056, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_GIVE_UP_CITY : ProtocolBase
{
    public const int CmdKey = 30361056;
    public C3036_GC_GIVE_UP_CITY()
    {
    }

    public Int16 status { get; set; }
    public Int32 cityId { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        cityId = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1056);
        wnp.Write(status);
        wnp.Write(cityId);
    }
}

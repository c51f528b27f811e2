/*
 * Carries message 3036/1032 (key 30361032) with an Int32 cityId and a single-byte isWin. Write
 * emits the header, then cityId and isWin; Read skips the header and takes them in that order, so
 * the message body is 5 bytes.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1032, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_PUSH_CITY_ATTACK : ProtocolBase
{
    public const int CmdKey = 30361032;
    public C3036_GC_PUSH_CITY_ATTACK()
    {
    }

    public Int32 cityId { get; set; }
    public Byte isWin { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cityId = rnp.ReadInt();
        isWin = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1032);
        wnp.Write(cityId);
        wnp.Write(isWin);
    }
}

/*
 * Message 3036/1040 carries one Int32 named index after the header.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1040, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_CITY_REVENUE : ProtocolBase
{
    /// <summary>
    /// 3036 × 10000 + 1040 = 30361040.
    /// </summary>
    public const int CmdKey = 30361040;
    public C3036_GC_CITY_REVENUE()
    {
    }

    public Int32 index { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        index = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1040);
        wnp.Write(index);
    }
}

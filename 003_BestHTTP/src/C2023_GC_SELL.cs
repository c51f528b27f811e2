/*
 * Carries one Int16 status after the header. The 2023/1011 message uses the same single-field
 * layout.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2023/1009, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2023_GC_SELL : ProtocolBase
{
    /// <summary>
    /// 2023 * 10000 + 1009 = 20231009.
    /// </summary>
    public const int CmdKey = 20231009;
    public C2023_GC_SELL()
    {
    }

    public Int16 status { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // status is a short, two bytes in width, and nothing follows it.
        status = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2023);
        wnp.Write((Int16)1009);
        wnp.Write(status);
    }
}

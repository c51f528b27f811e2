/*
 * Reply or push 3036/1020 carries one Int16 status after the Int16 module code and sub-code. The
 * class also exposes the combined key for the message.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1020, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_ATTACK_CITY : ProtocolBase
{
    /// <summary>
    /// The key joins the module code and sub-code in decimal: 3036 × 10000 + 1020 = 30361020.
    /// </summary>
    public const int CmdKey = 30361020;
    public C3036_GC_ATTACK_CITY()
    {
    }

    public Int16 status { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1020);
        wnp.Write(status);
    }
}

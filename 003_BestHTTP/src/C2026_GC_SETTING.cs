/*
 * Carries message 2026/8031 with one string, setting. Read consumes the two header shorts and then
 * the string, and Write emits 2026, 8031 and the string in that order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2026/8031, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2026_GC_SETTING : ProtocolBase
{
    /// <summary>
    /// The two header numbers as digits: 2026 then 8031 is 20268031.
    /// </summary>
    public const int CmdKey = 20268031;
    public C2026_GC_SETTING()
    {
    }

    public string setting { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        setting = rnp.ReadString();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2026);
        wnp.Write((Int16)8031);
        wnp.Write(setting);
    }
}

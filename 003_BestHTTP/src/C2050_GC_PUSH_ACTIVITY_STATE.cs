/*
 * Bodyless message 2050/1020: Write sends only the two shorts, and Read reads two shorts into
 * locals and assigns no properties.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2050/1020: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2050_GC_PUSH_ACTIVITY_STATE : ProtocolBase
{
    /// <summary>
    /// 2050 × 10000 + 1020 = 20501020.
    /// </summary>
    public const int CmdKey = 20501020;
    public C2050_GC_PUSH_ACTIVITY_STATE()
    {
    }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2050);
        wnp.Write((Int16)1020);
    }
}

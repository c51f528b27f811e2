/*
 * Carries message 2032/3202 with an empty payload. Read consumes only the two header shorts, and
 * Write sends just 2032 followed by 3202.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2032/3202: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2032_GC_BATTLE_ACTIVITY_INFO : ProtocolBase
{
    /// <summary>
    /// 2032 and 3202 joined give 20323202.
    /// </summary>
    public const int CmdKey = 20323202;
    public C2032_GC_BATTLE_ACTIVITY_INFO()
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
        wnp.Write((Int16)2032);
        wnp.Write((Int16)3202);
    }
}

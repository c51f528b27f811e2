/*
 * Carries message 2032/3207 with no fields. Read consumes only the two header shorts, and Write
 * sends just 2032 and then 3207.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2032/3207: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2032_GC_MASTER_BATTLE_RESULT : ProtocolBase
{
    /// <summary>
    /// 2032 followed by 3207 as digits is 20323207.
    /// </summary>
    public const int CmdKey = 20323207;
    public C2032_GC_MASTER_BATTLE_RESULT()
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
        wnp.Write((Int16)3207);
    }
}

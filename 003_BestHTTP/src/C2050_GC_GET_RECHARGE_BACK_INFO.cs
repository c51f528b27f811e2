/*
 * Fieldless message 2050/1030: Write emits 2050 and 1030 only, and Read reads two shorts into
 * unused locals, so no state is kept.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2050/1030: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2050_GC_GET_RECHARGE_BACK_INFO : ProtocolBase
{
    /// <summary>
    /// 2050 × 10000 + 1030 = 20501030.
    /// </summary>
    public const int CmdKey = 20501030;
    public C2050_GC_GET_RECHARGE_BACK_INFO()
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
        wnp.Write((Int16)1030);
    }
}

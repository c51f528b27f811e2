/*
 * Carries message 2025/8202 with one short status. Read consumes the two header shorts and then
 * the status, and Write emits 2025, 8202 and the status in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2025/8202, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2025_GC_FRIST_RECHARGE_PUSH : ProtocolBase
{
    /// <summary>
    /// The two header values joined as digits: 2025 and 8202 give 20258202.
    /// </summary>
    public const int CmdKey = 20258202;
    public C2025_GC_FRIST_RECHARGE_PUSH()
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
        wnp.Write((Int16)2025);
        wnp.Write((Int16)8202);
        wnp.Write(status);
    }
}

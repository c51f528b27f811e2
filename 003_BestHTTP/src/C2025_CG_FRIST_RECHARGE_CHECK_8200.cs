/*
 * Builds a request consisting of only the 2025, 8200 header, with no fields and no CmdKey.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2025/8200: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2025_CG_FRIST_RECHARGE_CHECK_8200 : ProtocolBase
{
    public C2025_CG_FRIST_RECHARGE_CHECK_8200()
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
        // These two shorts are the entire message. Read expects exactly two shorts in the same
        // order.
        wnp.Write((Int16)2025);
        wnp.Write((Int16)8200);
    }
}

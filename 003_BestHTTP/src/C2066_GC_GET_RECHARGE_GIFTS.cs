using Net.Package;
using System;

/// <summary>
/// The reply or push 2066/1002: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2066_GC_GET_RECHARGE_GIFTS : ProtocolBase
{
    public const int CmdKey = 20661002;
    public C2066_GC_GET_RECHARGE_GIFTS()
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
        wnp.Write((Int16)2066);
        wnp.Write((Int16)1002);
    }
}

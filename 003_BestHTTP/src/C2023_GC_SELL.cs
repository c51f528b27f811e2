using Net.Package;
using System;

/// <summary>
/// The reply or push 2023/1009: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2023_GC_SELL : ProtocolBase
{
    public const int CmdKey = 20231009;
    public C2023_GC_SELL()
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
        wnp.Write((Int16)2023);
        wnp.Write((Int16)1009);
    }
}

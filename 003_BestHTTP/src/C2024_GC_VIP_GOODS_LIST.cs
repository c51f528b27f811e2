using Net.Package;
using System;

/// <summary>
/// The reply or push 2024/8008: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2024_GC_VIP_GOODS_LIST : ProtocolBase
{
    public const int CmdKey = 20248008;
    public C2024_GC_VIP_GOODS_LIST()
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
        wnp.Write((Int16)2024);
        wnp.Write((Int16)8008);
    }
}

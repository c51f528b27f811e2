using Net.Package;
using System;

/// <summary>
/// The reply or push 2063/1008: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2063_GC_VIP_SHOP_REFRESH : ProtocolBase
{
    public const int CmdKey = 20631008;
    public C2063_GC_VIP_SHOP_REFRESH()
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
        wnp.Write((Int16)2063);
        wnp.Write((Int16)1008);
    }
}

using Net.Package;
using System;

/// <summary>
/// The reply or push 2018/1004: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2018_GC_GET_MONTH_CARD_INFO : ProtocolBase
{
    public const int CmdKey = 20181004;
    public C2018_GC_GET_MONTH_CARD_INFO()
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
        wnp.Write((Int16)2018);
        wnp.Write((Int16)1004);
    }
}

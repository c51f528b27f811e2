using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1011: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_UPDATE_CITY_INFO : ProtocolBase
{
    public const int CmdKey = 30361011;
    public C3036_GC_UPDATE_CITY_INFO()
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
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1011);
    }
}

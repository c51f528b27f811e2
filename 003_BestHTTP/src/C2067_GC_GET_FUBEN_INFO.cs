using Net.Package;
using System;

/// <summary>
/// The reply or push 2067/1002: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2067_GC_GET_FUBEN_INFO : ProtocolBase
{
    public const int CmdKey = 20671002;
    public C2067_GC_GET_FUBEN_INFO()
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
        wnp.Write((Int16)2067);
        wnp.Write((Int16)1002);
    }
}

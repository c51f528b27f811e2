using Net.Package;
using System;

/// <summary>
/// The reply or push 2021/8002: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2021_GC_LEVEL_INFO : ProtocolBase
{
    public const int CmdKey = 20218002;
    public C2021_GC_LEVEL_INFO()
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
        wnp.Write((Int16)2021);
        wnp.Write((Int16)8002);
    }
}

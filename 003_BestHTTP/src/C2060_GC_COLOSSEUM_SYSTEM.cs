using Net.Package;
using System;

/// <summary>
/// The reply or push 2060/1002: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2060_GC_COLOSSEUM_SYSTEM : ProtocolBase
{
    public const int CmdKey = 20601002;
    public C2060_GC_COLOSSEUM_SYSTEM()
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
        wnp.Write((Int16)2060);
        wnp.Write((Int16)1002);
    }
}

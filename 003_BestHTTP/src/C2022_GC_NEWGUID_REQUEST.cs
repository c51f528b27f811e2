using Net.Package;
using System;

/// <summary>
/// The reply or push 2022/8023: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2022_GC_NEWGUID_REQUEST : ProtocolBase
{
    public const int CmdKey = 20228023;
    public C2022_GC_NEWGUID_REQUEST()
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
        wnp.Write((Int16)2022);
        wnp.Write((Int16)8023);
    }
}

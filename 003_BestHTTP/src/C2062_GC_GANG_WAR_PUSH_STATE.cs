using Net.Package;
using System;

/// <summary>
/// The reply or push 2062/1044: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2062_GC_GANG_WAR_PUSH_STATE : ProtocolBase
{
    public const int CmdKey = 20621044;
    public C2062_GC_GANG_WAR_PUSH_STATE()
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
        wnp.Write((Int16)2062);
        wnp.Write((Int16)1044);
    }
}

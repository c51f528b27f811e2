using Net.Package;
using System;

/// <summary>
/// The reply or push 2051/1012: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2051_GC_CHANNEL_DATA : ProtocolBase
{
    public const int CmdKey = 20511012;
    public C2051_GC_CHANNEL_DATA()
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
        wnp.Write((Int16)2051);
        wnp.Write((Int16)1012);
    }
}

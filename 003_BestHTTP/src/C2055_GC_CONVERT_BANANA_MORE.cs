using Net.Package;
using System;

/// <summary>
/// The reply or push 2055/1008: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2055_GC_CONVERT_BANANA_MORE : ProtocolBase
{
    public const int CmdKey = 20551008;
    public C2055_GC_CONVERT_BANANA_MORE()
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
        wnp.Write((Int16)2055);
        wnp.Write((Int16)1008);
    }
}

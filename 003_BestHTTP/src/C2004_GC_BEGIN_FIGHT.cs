using Net.Package;
using System;

/// <summary>
/// The reply or push 2004/1029: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_GC_BEGIN_FIGHT : ProtocolBase
{
    public const int CmdKey = 20041029;
    public C2004_GC_BEGIN_FIGHT()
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
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1029);
    }
}

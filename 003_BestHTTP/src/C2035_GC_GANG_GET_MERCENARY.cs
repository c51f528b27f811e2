using Net.Package;
using System;

/// <summary>
/// The reply or push 2035/1070: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2035_GC_GANG_GET_MERCENARY : ProtocolBase
{
    public const int CmdKey = 20351070;
    public C2035_GC_GANG_GET_MERCENARY()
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
        wnp.Write((Int16)2035);
        wnp.Write((Int16)1070);
    }
}

using Net.Package;
using System;

/// <summary>
/// The reply or push 2046/1002: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2046_GC_STORE_GET_GOODS : ProtocolBase
{
    public const int CmdKey = 20461002;
    public C2046_GC_STORE_GET_GOODS()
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
        wnp.Write((Int16)2046);
        wnp.Write((Int16)1002);
    }
}

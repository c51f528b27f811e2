using Net.Package;
using System;

/// <summary>
/// The reply or push 2029/8106: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2029_GC_EMAIL_PUSH : ProtocolBase
{
    public const int CmdKey = 20298106;
    public C2029_GC_EMAIL_PUSH()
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
        wnp.Write((Int16)2029);
        wnp.Write((Int16)8106);
    }
}

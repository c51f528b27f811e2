using Net.Package;
using System;

/// <summary>
/// The reply or push 2034/6571: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2034_GC_GOLDENTOUCH_MAIN : ProtocolBase
{
    public const int CmdKey = 20346571;
    public C2034_GC_GOLDENTOUCH_MAIN()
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
        wnp.Write((Int16)2034);
        wnp.Write((Int16)6571);
    }
}

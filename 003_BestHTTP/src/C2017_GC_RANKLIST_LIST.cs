using Net.Package;
using System;

/// <summary>
/// The reply or push 2017/1002: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2017_GC_RANKLIST_LIST : ProtocolBase
{
    public const int CmdKey = 20171002;
    public C2017_GC_RANKLIST_LIST()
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
        wnp.Write((Int16)2017);
        wnp.Write((Int16)1002);
    }
}

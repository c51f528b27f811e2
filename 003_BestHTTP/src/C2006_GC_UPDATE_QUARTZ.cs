using Net.Package;
using System;

/// <summary>
/// The reply or push 2006/1026: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2006_GC_UPDATE_QUARTZ : ProtocolBase
{
    public const int CmdKey = 20061026;
    public C2006_GC_UPDATE_QUARTZ()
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
        wnp.Write((Int16)2006);
        wnp.Write((Int16)1026);
    }
}

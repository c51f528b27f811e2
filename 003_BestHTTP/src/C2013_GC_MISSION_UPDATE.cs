using Net.Package;
using System;

/// <summary>
/// The reply or push 2013/1006: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2013_GC_MISSION_UPDATE : ProtocolBase
{
    public const int CmdKey = 20131006;
    public C2013_GC_MISSION_UPDATE()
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
        wnp.Write((Int16)2013);
        wnp.Write((Int16)1006);
    }
}

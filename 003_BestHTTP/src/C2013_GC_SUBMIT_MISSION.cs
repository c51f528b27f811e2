using Net.Package;
using System;

/// <summary>
/// The reply or push 2013/1004: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2013_GC_SUBMIT_MISSION : ProtocolBase
{
    public const int CmdKey = 20131004;
    public C2013_GC_SUBMIT_MISSION()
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
        wnp.Write((Int16)1004);
    }
}

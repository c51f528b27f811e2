using Net.Package;
using System;

/// <summary>
/// The reply or push 2002/1006: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2002_GC_ADD_TROOP : ProtocolBase
{
    public const int CmdKey = 20021006;
    public C2002_GC_ADD_TROOP()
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
        wnp.Write((Int16)2002);
        wnp.Write((Int16)1006);
    }
}

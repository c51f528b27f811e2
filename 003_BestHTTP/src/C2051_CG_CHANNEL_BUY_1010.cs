/*
 * Field-less request 2051/1010: only the module and command shorts are written, and Read skips two
 * shorts. No CmdKey constant is declared.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2051/1010, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2051_CG_CHANNEL_BUY_1010 : ProtocolBase
{
    public C2051_CG_CHANNEL_BUY_1010()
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
        wnp.Write((Int16)2051);
        wnp.Write((Int16)1010);
    }
}

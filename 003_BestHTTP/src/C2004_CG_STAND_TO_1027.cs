/*
 * Handles request 2004/1027, which has no body. Write sends the group and sub-number, and Read
 * passes over two Int16 values.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2004/1027: its header only.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2004_CG_STAND_TO_1027 : ProtocolBase
{
    public C2004_CG_STAND_TO_1027()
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
        // There is no CmdKey constant here, so these literals are the only place the numbers
        // appear.
        wnp.Write((Int16)2004);
        wnp.Write((Int16)1027);
    }
}

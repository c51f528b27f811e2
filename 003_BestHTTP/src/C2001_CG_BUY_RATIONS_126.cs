/*
 * Builds request 2001/126, which has no fields, so the packet is only its header: Write puts out
 * the 16-bit values 2001 and 126, and Read consumes two 16-bit values.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2001/126, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_CG_BUY_RATIONS_126 : ProtocolBase
{
    public C2001_CG_BUY_RATIONS_126()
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
        wnp.Write((Int16)2001);
        wnp.Write((Int16)126);
    }
}

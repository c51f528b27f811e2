/*
 * Builds request 2001/141, which carries nothing past its header. Write puts out the 16-bit values
 * 2001 and 141, and Read only consumes two 16-bit header values.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2001/141, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2001_CG_CROSS_SERVER_RANKLIST_LIST_141 : ProtocolBase
{
    public C2001_CG_CROSS_SERVER_RANKLIST_LIST_141()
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
        wnp.Write((Int16)141);
    }
}

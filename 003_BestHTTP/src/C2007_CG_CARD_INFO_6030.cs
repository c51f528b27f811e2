/*
 * Builds request 2007/6030 with no body. Write emits only the codes 2007 and 6030 as 16-bit
 * values, and Read consumes and discards two 16-bit header values.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2007/6030, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2007_CG_CARD_INFO_6030 : ProtocolBase
{
    public C2007_CG_CARD_INFO_6030()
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
        wnp.Write((Int16)2007);
        wnp.Write((Int16)6030);
    }
}

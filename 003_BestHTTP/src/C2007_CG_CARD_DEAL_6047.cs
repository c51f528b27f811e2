/*
 * Builds request 2007/6047, which carries two Int32 values, buyType and then isFree. Write emits
 * the two 16-bit codes and both values. Read discards two 16-bit header values and reads the
 * values in the same order, so swapping the two properties in either method would exchange them on
 * the wire.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2007/6047, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2007_CG_CARD_DEAL_6047 : ProtocolBase
{
    public C2007_CG_CARD_DEAL_6047()
    {
    }

    public Int32 buyType { get; set; }
    public Int32 isFree { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        buyType = rnp.ReadInt();
        isFree = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2007);
        wnp.Write((Int16)6047);
        wnp.Write(buyType);
        wnp.Write(isFree);
    }
}

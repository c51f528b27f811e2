/*
 * Request 2063/1005 with no fields. Write sends just the two Int16 header values, and Read reads
 * both and drops them, so nothing beyond the header is consumed.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2063/1005, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2063_CG_VIP_SHOP_RESIDENT_1005 : ProtocolBase
{
    public C2063_CG_VIP_SHOP_RESIDENT_1005()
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
        wnp.Write((Int16)2063);
        wnp.Write((Int16)1005);
    }
}

/*
 * Request 2046/1005, laid out like 2046/1001: the pair, then one Int16 storeType. Read discards
 * the first two shorts and then reads storeType.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2046/1005, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2046_CG_STORE_REFRESH_GOODS_1005 : ProtocolBase
{
    public C2046_CG_STORE_REFRESH_GOODS_1005()
    {
    }

    /// <summary>
    /// Kept as Int16, unlike the Int32 storeType in 2046/1003, so Read and Write must both stay
    /// 16-bit.
    /// </summary>
    public Int16 storeType { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        storeType = rnp.ReadShort();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2046);
        wnp.Write((Int16)1005);
        wnp.Write(storeType);
    }
}

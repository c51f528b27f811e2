/*
 * Request 2046/1003 carrying three Int32 values. Write emits the pair, then storeType, goodsId and
 * index. Read discards two leading shorts and then expects the same sequence.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2046/1003, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2046_CG_STORE_BUY_GOODS_1003 : ProtocolBase
{
    public C2046_CG_STORE_BUY_GOODS_1003()
    {
    }

    public Int32 storeType { get; set; }
    public Int32 goodsId { get; set; }
    public Int32 index { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        storeType = rnp.ReadInt();
        goodsId = rnp.ReadInt();
        index = rnp.ReadInt();
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2046);
        wnp.Write((Int16)1003);
        // The order of these three writes must match the ReadInt order in Read, or the decoded
        // values land in the wrong properties.
        wnp.Write(storeType);
        wnp.Write(goodsId);
        wnp.Write(index);
    }
}

using Net.Package;
using System;

/// <summary>
/// A record of the messages: goods of a store: their slot, their store_goods id and whether they were bought (1). Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listStoreGoods
{
    public Int32 index { get; set; }
    public Int32 goodsId { get; set; }
    public Byte isBuy { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        index = rnp.ReadInt();
        goodsId = rnp.ReadInt();
        isBuy = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(index);
        wnp.Write(goodsId);
        wnp.Write(isBuy);
    }
}

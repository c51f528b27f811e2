using Net.Package;
using System;

/// <summary>
/// A record of the messages: goods of the VIP shop: their slot, their vip_shop id and whether they were bought (1). Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listVipShopItem
{
    public Int32 index { get; set; }
    public Int32 itemId { get; set; }
    public Byte state { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        index = rnp.ReadInt();
        itemId = rnp.ReadInt();
        state = rnp.ReadByte();
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(index);
        wnp.Write(itemId);
        wnp.Write(state);
    }
}

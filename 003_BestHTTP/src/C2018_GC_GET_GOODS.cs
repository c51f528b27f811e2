/*
 * Decodes and encodes a shop listing. A diamond amount is followed by a short count and that many
 * listShopGoods items, each reading and writing its own fields.
 */
using Net.Package;
using System;
using System.Collections.Generic;

/// <summary>
/// The reply or push 2018/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2018_GC_GET_GOODS : ProtocolBase
{
    /// <summary>
    /// 2018 * 10000 + 1002 = 20181002.
    /// </summary>
    public const int CmdKey = 20181002;
    public C2018_GC_GET_GOODS()
    {
    }

    public Int32 diamond { get; set; }
    public List<listShopGoods> shopGoodsList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        diamond = rnp.ReadInt();
        // The length comes in as a short widened to int. A negative value leaves the loop unrun,
        // so the list is empty rather than an error.
        int shopGoodsList_length = rnp.ReadShort();
        // Read always assigns a new List, even when the count is 0, so after Read the property is
        // never null.
        shopGoodsList = new List<listShopGoods>();
        for (int i = 0; i < shopGoodsList_length; i++)
        {
            listShopGoods item = new listShopGoods();
            item.Read(rnp);
            shopGoodsList.Add(item);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2018);
        wnp.Write((Int16)1002);
        wnp.Write(diamond);
        // A null list is written as count 0. Only lists of up to 32767 goods round-trip through
        // the short count.
        int shopGoodsList_length = shopGoodsList == null ? 0 : shopGoodsList.Count;
        wnp.Write((Int16)shopGoodsList_length);
        for (int i = 0; i < shopGoodsList_length; i++)
        {
            shopGoodsList[i].Write(wnp);
        }
    }
}

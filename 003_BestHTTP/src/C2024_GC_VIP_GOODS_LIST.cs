/*
 * Decodes and encodes a short-counted array of listVipGoods entries, and each entry reads and
 * writes its own fields. A null array is written as empty.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2024/8008, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2024_GC_VIP_GOODS_LIST : ProtocolBase
{
    /// <summary>
    /// 2024 * 10000 + 8008 = 20248008.
    /// </summary>
    public const int CmdKey = 20248008;
    public C2024_GC_VIP_GOODS_LIST()
    {
    }

    public listVipGoods[] vipGoodsList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // For example, a count of 4 allocates four slots and then reads four listVipGoods in
        // sequence. A negative count throws OverflowException here.
        int vipGoodsList_length = rnp.ReadShort();
        vipGoodsList = new listVipGoods[vipGoodsList_length];
        for (int i = 0; i < vipGoodsList_length; i++)
        {
            // New elements are needed because the array starts filled with nulls.
            vipGoodsList[i] = new listVipGoods();
            vipGoodsList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2024);
        wnp.Write((Int16)8008);
        // Null becomes count 0. More than 32767 entries cannot be represented by the short count.
        int vipGoodsList_length = vipGoodsList == null ? 0 : vipGoodsList.Length;
        wnp.Write((Int16)vipGoodsList_length);
        for (int i = 0; i < vipGoodsList_length; i++)
        {
            vipGoodsList[i].Write(wnp);
        }
    }
}

/*
 * Reply 2046/1006: the 2046/1002 layout with an Int16 status placed first. The listStoreGoods
 * entries follow a 16-bit count, and each entry reads or writes its own bytes.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2046/1006, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2046_GC_STORE_REFRESH_GOODS : ProtocolBase
{
    /// <summary>
    /// 2046 × 10000 + 1006 = 20461006.
    /// </summary>
    public const int CmdKey = 20461006;
    public C2046_GC_STORE_REFRESH_GOODS()
    {
    }

    public Int16 status { get; set; }
    public Int16 storeType { get; set; }
    public Int32 times { get; set; }
    public listStoreGoods[] goodsList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        // Here status comes before storeType, so Read and Write must keep this same order.
        status = rnp.ReadShort();
        storeType = rnp.ReadShort();
        times = rnp.ReadInt();
        // Entries are rebuilt one by one in wire order, each reading its own bytes. A count of 0
        // leaves an empty array rather than null.
        int goodsList_length = rnp.ReadShort();
        goodsList = new listStoreGoods[goodsList_length];
        for (int i = 0; i < goodsList_length; i++)
        {
            goodsList[i] = new listStoreGoods();
            goodsList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2046);
        wnp.Write((Int16)1006);
        wnp.Write(status);
        wnp.Write(storeType);
        wnp.Write(times);
        // A null list goes out as count 0. More than 32767 entries will not fit the Int16 count,
        // and every entry must be non-null.
        int goodsList_length = goodsList == null ? 0 : goodsList.Length;
        wnp.Write((Int16)goodsList_length);
        for (int i = 0; i < goodsList_length; i++)
        {
            goodsList[i].Write(wnp);
        }
    }
}

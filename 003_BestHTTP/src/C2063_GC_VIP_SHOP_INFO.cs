/*
 * Reply 2063/1002. After the two-value header come three Byte fields, an Int32 and a counted list
 * of listVipShopItem entries. Read fills the scalars, reads an Int16 count and has each new entry
 * read itself. Write emits the same sequence, so the list must stay last in both methods.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2063/1002, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2063_GC_VIP_SHOP_INFO : ProtocolBase
{
    /// <summary>
    /// Equals 2063 × 10000 + 1002.
    /// </summary>
    public const int CmdKey = 20631002;
    public C2063_GC_VIP_SHOP_INFO()
    {
    }

    public Byte isBuy { get; set; }
    public Byte refreshTime { get; set; }
    public Byte resident { get; set; }
    public Int32 leftRefreshTime { get; set; }
    public listVipShopItem[] itemList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        isBuy = rnp.ReadByte();
        refreshTime = rnp.ReadByte();
        resident = rnp.ReadByte();
        leftRefreshTime = rnp.ReadInt();
        // The Int16 count is widened to int. A negative count makes the array allocation throw,
        // and a zero count yields an empty array rather than null.
        int itemList_length = rnp.ReadShort();
        itemList = new listVipShopItem[itemList_length];
        for (int i = 0; i < itemList_length; i++)
        {
            itemList[i] = new listVipShopItem();
            itemList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2063);
        wnp.Write((Int16)1002);
        wnp.Write(isBuy);
        wnp.Write(refreshTime);
        wnp.Write(resident);
        wnp.Write(leftRefreshTime);
        int itemList_length = itemList == null ? 0 : itemList.Length;
        wnp.Write((Int16)itemList_length);
        for (int i = 0; i < itemList_length; i++)
        {
            itemList[i].Write(wnp);
        }
    }
}

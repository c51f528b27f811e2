/*
 * Carries one added card through a packet: fixed fields of bytes, 16-bit and 32-bit integers, then
 * two counted lists, the equipment as listEquip records and the attributes as listAttr records.
 * Read takes the fields in exactly the order Write puts them, so the two methods must change
 * together; a field moved in one shifts every value read after it.
 */
using Net.Package;
using System;

/// <summary>
/// A record that messages carry in their lists; Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listAddItemCard
{
    /// <summary>
    /// After type, _new and number, the fields follow the same types and order as listCard's, from
    /// cardModelId through attrList.
    /// </summary>
    public Byte type { get; set; }
    public Byte _new { get; set; }
    public Int32 number { get; set; }
    public Int32 cardModelId { get; set; }
    public Byte cardQuality { get; set; }
    public Int16 cardStar { get; set; }
    public Int32 cardSword { get; set; }
    public Int32 grade { get; set; }
    public Int16 cardItemNum { get; set; }
    public Int16 convertNum { get; set; }
    public Int16 risingStarNum { get; set; }
    public Byte cardAcquire { get; set; }
    public Byte cardMark { get; set; }
    public Byte cardRedHot { get; set; }
    public listEquip[] equipList { get; set; }
    public listAttr[] attrList { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        type = rnp.ReadByte();
        _new = rnp.ReadByte();
        number = rnp.ReadInt();
        cardModelId = rnp.ReadInt();
        cardQuality = rnp.ReadByte();
        cardStar = rnp.ReadShort();
        cardSword = rnp.ReadInt();
        grade = rnp.ReadInt();
        cardItemNum = rnp.ReadShort();
        convertNum = rnp.ReadShort();
        risingStarNum = rnp.ReadShort();
        cardAcquire = rnp.ReadByte();
        cardMark = rnp.ReadByte();
        cardRedHot = rnp.ReadByte();
        // Each list starts with a 16-bit count, and the equipment list is read whole before the
        // attribute count; with 2 items and 3 attributes the stream holds count 2, two listEquip
        // records, count 3, then three listAttr records.
        int equipList_length = rnp.ReadShort();
        equipList = new listEquip[equipList_length];
        for (int i = 0; i < equipList_length; i++)
        {
            equipList[i] = new listEquip();
            equipList[i].Read(rnp);
        }
        int attrList_length = rnp.ReadShort();
        attrList = new listAttr[attrList_length];
        for (int i = 0; i < attrList_length; i++)
        {
            attrList[i] = new listAttr();
            attrList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(type);
        wnp.Write(_new);
        wnp.Write(number);
        wnp.Write(cardModelId);
        wnp.Write(cardQuality);
        wnp.Write(cardStar);
        wnp.Write(cardSword);
        wnp.Write(grade);
        wnp.Write(cardItemNum);
        wnp.Write(convertNum);
        wnp.Write(risingStarNum);
        wnp.Write(cardAcquire);
        wnp.Write(cardMark);
        wnp.Write(cardRedHot);
        // A null list is sent as count 0, which Read turns back into an empty array, not null.
        int equipList_length = equipList == null ? 0 : equipList.Length;
        wnp.Write((Int16)equipList_length);
        for (int i = 0; i < equipList_length; i++)
        {
            equipList[i].Write(wnp);
        }
        int attrList_length = attrList == null ? 0 : attrList.Length;
        wnp.Write((Int16)attrList_length);
        for (int i = 0; i < attrList_length; i++)
        {
            attrList[i].Write(wnp);
        }
    }
}

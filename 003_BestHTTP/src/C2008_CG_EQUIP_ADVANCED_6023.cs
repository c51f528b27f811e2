/*
 * Request 2008/6023 has three Int32 fields (strategosId, equipType, itemId) and a short-counted
 * list of listItemModelId. Unlike the array-based messages, items is a List that Read fills with
 * Add in wire order.
 */
using Net.Package;
using System;
using System.Collections.Generic;

/// <summary>
/// The request 2008/6023, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_CG_EQUIP_ADVANCED_6023 : ProtocolBase
{
    public C2008_CG_EQUIP_ADVANCED_6023()
    {
    }

    public Int32 strategosId { get; set; }
    public Int32 equipType { get; set; }
    public Int32 itemId { get; set; }
    public List<listItemModelId> items { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        strategosId = rnp.ReadInt();
        equipType = rnp.ReadInt();
        itemId = rnp.ReadInt();
        int items_length = rnp.ReadShort();
        // Read builds a fresh list every time, so a reused instance drops any items it held
        // before.
        items = new List<listItemModelId>();
        for (int i = 0; i < items_length; i++)
        {
            listItemModelId item = new listItemModelId();
            item.Read(rnp);
            items.Add(item);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2008);
        wnp.Write((Int16)6023);
        wnp.Write(strategosId);
        wnp.Write(equipType);
        wnp.Write(itemId);
        // A null items list writes a count of 0. With a count of 3, three entries follow, starting
        // with items[0].
        int items_length = items == null ? 0 : items.Count;
        wnp.Write((Int16)items_length);
        for (int i = 0; i < items_length; i++)
            items[i].Write(wnp);
    }
}

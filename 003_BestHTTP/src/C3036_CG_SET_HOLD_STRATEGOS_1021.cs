/*
 * Request 3036/1021 sends a city id and a strategos id as Int32 values. A card list follows as an
 * Int16 count and then that many Int32 entries. Read and Write use the same field order.
 */
using Net.Package;
using System;
using System.Collections.Generic;

/// <summary>
/// The request 3036/1021, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_CG_SET_HOLD_STRATEGOS_1021 : ProtocolBase
{
    public C3036_CG_SET_HOLD_STRATEGOS_1021()
    {
    }

    public Int32 cityId { get; set; }
    public Int32 strategosId { get; set; }
    public List<int> cardList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cityId = rnp.ReadInt();
        strategosId = rnp.ReadInt();
        // The count arrives as an Int16. Zero or a negative value leaves an empty list, because
        // the loop never runs. Read always replaces cardList with a new list.
        int cardList_length = rnp.ReadShort();
        cardList = new List<int>();
        for (int i = 0; i < cardList_length; i++)
            cardList.Add(rnp.ReadInt());
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1021);
        wnp.Write(cityId);
        wnp.Write(strategosId);
        // A null list goes out as count 0, so the peer sees an empty list. The count is cast to
        // Int16, so the list must hold at most 32767 entries for its count to arrive intact.
        int cardList_length = cardList == null ? 0 : cardList.Count;
        wnp.Write((Int16)cardList_length);
        for (int i = 0; i < cardList_length; i++)
            wnp.Write(cardList[i]);
    }
}

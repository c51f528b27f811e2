/*
 * Request 2008/6019 carries an Int32 strategosId followed by a short-counted array of
 * listEmbattleCard. Read rebuilds the array by reading the count and then one entry at a time, and
 * Write mirrors that order.
 */
using Net.Package;
using System;

/// <summary>
/// The request 2008/6019, then its fields: the strategos's lineup, its cards in slot order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2008_CG_EMBATTLE_UPDATE_6019 : ProtocolBase
{
    public C2008_CG_EMBATTLE_UPDATE_6019()
    {
    }

    public Int32 strategosId { get; set; }
    public listEmbattleCard[] cardList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        strategosId = rnp.ReadInt();
        // Each listEmbattleCard consumes its own bytes, so the loop relies on every entry reading
        // exactly what its Write produced.
        int cardList_length = rnp.ReadShort();
        cardList = new listEmbattleCard[cardList_length];
        for (int i = 0; i < cardList_length; i++)
        {
            cardList[i] = new listEmbattleCard();
            cardList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2008);
        wnp.Write((Int16)6019);
        wnp.Write(strategosId);
        // A null array is sent as an empty lineup, with a count of 0.
        int cardList_length = cardList == null ? 0 : cardList.Length;
        wnp.Write((Int16)cardList_length);
        for (int i = 0; i < cardList_length; i++)
        {
            cardList[i].Write(wnp);
        }
    }
}

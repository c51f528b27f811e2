/*
 * Carries only a counted array of listAddItemCard entries for message 2007/6048. Read discards the
 * two 16-bit header values, reads a 16-bit count, and lets each new element parse its own bytes.
 * Write emits the codes, the count and each element in the same order.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2007/6048, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2007_GC_CARD_DEAL : ProtocolBase
{
    /// <summary>
    /// The key is 2007 × 10000 + 6048 = 20076048.
    /// </summary>
    public const int CmdKey = 20076048;
    public C2007_GC_CARD_DEAL()
    {
    }

    public listAddItemCard[] cardAddList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        int cardAddList_length = rnp.ReadShort();
        cardAddList = new listAddItemCard[cardAddList_length];
        for (int i = 0; i < cardAddList_length; i++)
        {
            cardAddList[i] = new listAddItemCard();
            cardAddList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2007);
        wnp.Write((Int16)6048);
        // Null is written as an empty list, and the count must fit in Int16.
        int cardAddList_length = cardAddList == null ? 0 : cardAddList.Length;
        wnp.Write((Int16)cardAddList_length);
        for (int i = 0; i < cardAddList_length; i++)
        {
            cardAddList[i].Write(wnp);
        }
    }
}

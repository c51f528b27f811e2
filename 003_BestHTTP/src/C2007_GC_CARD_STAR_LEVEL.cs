/*
 * Message 2007/6038 carries a status short and a counted array of listCard entries. Read and Write
 * walk the fields in the same order, so a change to one side must be made on the other too.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 2007/6038, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C2007_GC_CARD_STAR_LEVEL : ProtocolBase
{
    public const int CmdKey = 20076038;
    public C2007_GC_CARD_STAR_LEVEL()
    {
    }

    public Int16 status { get; set; }
    public listCard[] cardList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        status = rnp.ReadShort();
        // The count is a signed short, so it holds at most 32767 entries. Each listCard then reads
        // its own fields from the same reader.
        int cardList_length = rnp.ReadShort();
        cardList = new listCard[cardList_length];
        for (int i = 0; i < cardList_length; i++)
        {
            cardList[i] = new listCard();
            cardList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)2007);
        wnp.Write((Int16)6038);
        wnp.Write(status);
        // A null array goes out as a count of 0, which Read turns back into an empty array, not
        // null.
        int cardList_length = cardList == null ? 0 : cardList.Length;
        wnp.Write((Int16)cardList_length);
        for (int i = 0; i < cardList_length; i++)
        {
            cardList[i].Write(wnp);
        }
    }
}

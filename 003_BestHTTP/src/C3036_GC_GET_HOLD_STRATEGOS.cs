/*
 * Decodes and encodes message 3036/1018. It holds a city id and a strategos id, a name string, an
 * icon id, sword and protect time as Int32 values, and a Byte revenue count, followed by four
 * lists. The lists come in a fixed order: CityListStrategos, two CityListCard lists (cardList,
 * then HoldCardList) and RewardList. Each is framed as an Int16 count followed by entries that
 * read or write themselves from the same packet. Read always replaces all four arrays with new
 * ones sized to the received counts.
 */
using Net.Package;
using System;

/// <summary>
/// The reply or push 3036/1018, then its fields.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class C3036_GC_GET_HOLD_STRATEGOS : ProtocolBase
{
    /// <summary>
    /// 3036 × 10000 + 1018 = 30361018.
    /// </summary>
    public const int CmdKey = 30361018;
    public C3036_GC_GET_HOLD_STRATEGOS()
    {
    }

    public Int32 cityId { get; set; }
    public Int32 strategosId { get; set; }
    public string name { get; set; }
    public Int32 iconId { get; set; }
    public Int32 sword { get; set; }
    public Int32 protectTime { get; set; }
    /// <summary>
    /// A single Byte, so it ranges from 0 to 255, unlike the Int32 values elsewhere in this
    /// message.
    /// </summary>
    public Byte revenueCount { get; set; }
    public CityListStrategos[] strategosList { get; set; }
    /// <summary>
    /// cardList and HoldCardList share the element type CityListCard and differ only by position,
    /// so their order on the wire decides which is which.
    /// </summary>
    public CityListCard[] cardList { get; set; }
    public CityListCard[] HoldCardList { get; set; }
    public RewardList[] rewardList { get; set; }

    [DoNotToLua]
    public override void Read(ReadNetPacket rnp)
    {
        Int16 ptCode = rnp.ReadShort();
        Int16 ptLen = rnp.ReadShort();
        cityId = rnp.ReadInt();
        strategosId = rnp.ReadInt();
        name = rnp.ReadString();
        iconId = rnp.ReadInt();
        sword = rnp.ReadInt();
        protectTime = rnp.ReadInt();
        revenueCount = rnp.ReadByte();
        // Each count is read immediately before its entries. A count of 0 yields an empty array,
        // and a negative one makes the allocation throw.
        int strategosList_length = rnp.ReadShort();
        strategosList = new CityListStrategos[strategosList_length];
        for (int i = 0; i < strategosList_length; i++)
        {
            strategosList[i] = new CityListStrategos();
            strategosList[i].Read(rnp);
        }
        int cardList_length = rnp.ReadShort();
        cardList = new CityListCard[cardList_length];
        for (int i = 0; i < cardList_length; i++)
        {
            cardList[i] = new CityListCard();
            cardList[i].Read(rnp);
        }
        // The second CityListCard list follows the first directly; reading the two in swapped
        // order would fill each property with the other's entries.
        int HoldCardList_length = rnp.ReadShort();
        HoldCardList = new CityListCard[HoldCardList_length];
        for (int i = 0; i < HoldCardList_length; i++)
        {
            HoldCardList[i] = new CityListCard();
            HoldCardList[i].Read(rnp);
        }
        int rewardList_length = rnp.ReadShort();
        rewardList = new RewardList[rewardList_length];
        for (int i = 0; i < rewardList_length; i++)
        {
            rewardList[i] = new RewardList();
            rewardList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public override void Write(WriteNetPacket wnp)
    {
        wnp.Write((Int16)3036);
        wnp.Write((Int16)1018);
        wnp.Write(cityId);
        wnp.Write(strategosId);
        wnp.Write(name);
        wnp.Write(iconId);
        wnp.Write(sword);
        wnp.Write(protectTime);
        wnp.Write(revenueCount);
        // Null arrays go out as count 0. Each count passes through an Int16 cast, so no list may
        // exceed 32767 entries.
        int strategosList_length = strategosList == null ? 0 : strategosList.Length;
        wnp.Write((Int16)strategosList_length);
        for (int i = 0; i < strategosList_length; i++)
        {
            strategosList[i].Write(wnp);
        }
        int cardList_length = cardList == null ? 0 : cardList.Length;
        wnp.Write((Int16)cardList_length);
        for (int i = 0; i < cardList_length; i++)
        {
            cardList[i].Write(wnp);
        }
        int HoldCardList_length = HoldCardList == null ? 0 : HoldCardList.Length;
        wnp.Write((Int16)HoldCardList_length);
        for (int i = 0; i < HoldCardList_length; i++)
        {
            HoldCardList[i].Write(wnp);
        }
        int rewardList_length = rewardList == null ? 0 : rewardList.Length;
        wnp.Write((Int16)rewardList_length);
        for (int i = 0; i < rewardList_length; i++)
        {
            rewardList[i].Write(wnp);
        }
    }
}

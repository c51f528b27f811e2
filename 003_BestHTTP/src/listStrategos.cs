/*
 * Reads and writes one strategos record over the game's packet streams, with its fields in a fixed
 * order: four scalars first, then five lists. Each list goes on the wire as a 16-bit count
 * followed by that many records, and each record reads or writes itself through its own Read or
 * Write. The stream carries no field tags, so Read and Write must keep the same order and types,
 * or every field after the first mismatch is misread.
 */
using Net.Package;
using System;

/// <summary>
/// A record of the messages: a strategos of the player as it now stands: level, stars, power, attributes, equipment, skill slots and the cards of his lineup and of his city-holding lineup. Read and Write take its fields in one order.
/// </summary>
[CustomLuaClassAttribute]
[System.Reflection.ObfuscationAttribute(Exclude=true)]
public class listStrategos
{
    public Int32 strategosId { get; set; }
    public Int32 level { get; set; }
    /// <summary>
    /// star is a single byte on the wire, read with ReadByte and written as Byte, unlike the Int32
    /// fields around it.
    /// </summary>
    public Byte star { get; set; }
    public Int32 sword { get; set; }
    public listAttr[] attrList { get; set; }
    public listStrategosEquip[] equipList { get; set; }
    public listStrategosSkill[] skillList { get; set; }
    public listEmbattleCard[] cardList { get; set; }
    public listEmbattleCard[] holdCardList { get; set; }

    [DoNotToLua]
    public void Read(ReadNetPacket rnp)
    {
        strategosId = rnp.ReadInt();
        level = rnp.ReadInt();
        star = rnp.ReadByte();
        sword = rnp.ReadInt();
        // The count comes as a short, so one list can hold at most 32767 records when read.
        int attrList_length = rnp.ReadShort();
        attrList = new listAttr[attrList_length];
        for (int i = 0; i < attrList_length; i++)
        {
            attrList[i] = new listAttr();
            attrList[i].Read(rnp);
        }
        int equipList_length = rnp.ReadShort();
        equipList = new listStrategosEquip[equipList_length];
        for (int i = 0; i < equipList_length; i++)
        {
            equipList[i] = new listStrategosEquip();
            equipList[i].Read(rnp);
        }
        int skillList_length = rnp.ReadShort();
        skillList = new listStrategosSkill[skillList_length];
        for (int i = 0; i < skillList_length; i++)
        {
            skillList[i] = new listStrategosSkill();
            skillList[i].Read(rnp);
        }
        int cardList_length = rnp.ReadShort();
        cardList = new listEmbattleCard[cardList_length];
        for (int i = 0; i < cardList_length; i++)
        {
            cardList[i] = new listEmbattleCard();
            cardList[i].Read(rnp);
        }
        // cardList and holdCardList share the listEmbattleCard type and are told apart only by
        // their position, so their order here must not change.
        int holdCardList_length = rnp.ReadShort();
        holdCardList = new listEmbattleCard[holdCardList_length];
        for (int i = 0; i < holdCardList_length; i++)
        {
            holdCardList[i] = new listEmbattleCard();
            holdCardList[i].Read(rnp);
        }
    }

    [DoNotToLuaAttribute]
    public void Write(WriteNetPacket wnp)
    {
        wnp.Write(strategosId);
        wnp.Write(level);
        wnp.Write(star);
        wnp.Write(sword);
        // A null list goes out with count 0, so reading it back gives an empty array, not null.
        // For example, a null attrList writes 0, and Read then makes new listAttr[0].
        int attrList_length = attrList == null ? 0 : attrList.Length;
        // The count is cast to 16 bits to match the ReadShort that Read uses for it.
        wnp.Write((Int16)attrList_length);
        for (int i = 0; i < attrList_length; i++)
        {
            attrList[i].Write(wnp);
        }
        int equipList_length = equipList == null ? 0 : equipList.Length;
        wnp.Write((Int16)equipList_length);
        for (int i = 0; i < equipList_length; i++)
        {
            equipList[i].Write(wnp);
        }
        int skillList_length = skillList == null ? 0 : skillList.Length;
        wnp.Write((Int16)skillList_length);
        for (int i = 0; i < skillList_length; i++)
        {
            skillList[i].Write(wnp);
        }
        int cardList_length = cardList == null ? 0 : cardList.Length;
        wnp.Write((Int16)cardList_length);
        for (int i = 0; i < cardList_length; i++)
        {
            cardList[i].Write(wnp);
        }
        int holdCardList_length = holdCardList == null ? 0 : holdCardList.Length;
        wnp.Write((Int16)holdCardList_length);
        for (int i = 0; i < holdCardList_length; i++)
        {
            holdCardList[i].Write(wnp);
        }
    }
}

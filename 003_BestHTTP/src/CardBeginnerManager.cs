/*
 * Looks up the upgrade consume id for a card from the card_beginner table. The row key is built by
 * joining the digits of the model id, quality and grade.
 */
using UnityEngine;


public class CardBeginnerManager : IDispose

{
    public CardBeginnerManager()
    {

    }

    //根据（卡牌模型、品质）获得升级消耗Id
    public int GetConsumeIdByIdQuality(int cardModuleId, byte quality, int grade)
    {
        // For example, model 12, quality 3 and grade 4 give "1234" and key 1234. int.Parse throws
        // when the joined digits exceed the int range.
        string tempId = cardModuleId + "" + quality + "" + grade;

        int intId = int.Parse(tempId);

        object ob = DATA.GetItemInFileById("card_beginner", intId);

        // A missing row gives -1 instead of an exception, so callers must treat -1 as "no upgrade
        // cost".
        if (ob == null)
        { return -1; }

        Card_beginnerData data = (Card_beginnerData)ob;

        return data.consume_id;
    }
}

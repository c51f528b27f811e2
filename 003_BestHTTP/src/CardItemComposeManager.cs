/*
 * Looks up the consume id for composing an item by reading the card_item_compose row keyed by the
 * item's model id.
 */
using UnityEngine;

public class CardItemComposeManager : IDispose
{
    public CardItemComposeManager()
    {
    }

    //根据道具ModuleId查找对应的消耗ID
    public int GetCardItemComposeData(int itemModuleId)
    {
        object ob = DATA.GetItemInFileById("card_item_compose", itemModuleId);
        // A missing row gives -1 rather than throwing.
        if (ob == null)
        { return -1; }

        Card_item_composeData data = (Card_item_composeData)ob;
        return data.consume_id;
    }

    public override void Dispose(bool gc = false)
    {
    }
}

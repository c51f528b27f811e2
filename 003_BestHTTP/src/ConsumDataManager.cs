/*
 * Reads the "consume" and "consume_item" config tables once into typed lookups keyed by id.
 * Initialize calls Init, which returns early once the init flag is set. The two getters return
 * null for unknown ids but need Initialize to have run first. Dispose does nothing, so the cached
 * tables stay for the lifetime of the instance.
 */
using System.Collections.Generic;

[CustomLuaClass]
public class ConsumDataManager : IDispose {
    private  Dictionary<int, object> consumeData;
    private  Dictionary<int, object> consumeItemData;
    private  Dictionary<int, ConsumeStruct> ConsumeStructData;
    private  Dictionary<int, ConsumeItemStruct> ConsumeStructItemData;

    private bool init;  //判断是否初始化

    public ConsumDataManager() {
    }

    private void Init() {
        if (init) {
            return;
        }
        consumeData = (Dictionary<int, object>) DATA.GetItemsByFilename("consume");
        consumeItemData = (Dictionary<int, object>) DATA.GetItemsByFilename("consume_item");
        ConsumeStructData = new Dictionary<int, ConsumeStruct>();
        ConsumeStructItemData = new Dictionary<int, ConsumeItemStruct>();
        var enumerator = consumeItemData.GetEnumerator();
        var _enumerator = consumeData.GetEnumerator();
        while (enumerator.MoveNext())
        {
            ConsumeItemStruct struct_ = new ConsumeItemStruct();
            struct_.ParseXml((Consume_itemData)enumerator.Current.Value);
            // Dictionary.Add throws on a duplicate id, so each id may appear only once per table.
            ConsumeStructItemData.Add(struct_.id, struct_);
        }
        while (_enumerator.MoveNext())
        {
            ConsumeStruct struct_ = new ConsumeStruct();
            struct_.ParseXml((ConsumeData)_enumerator.Current.Value);
            ConsumeStructData.Add(struct_.id, struct_);
        }
        // The flag is set only after both tables have parsed. If one of them throws, the next call
        // rebuilds both from scratch.
        init = true;
    }

    public override void Initialize() {
        Init();
    }

    public ConsumeStruct GetConsumeById(int id) {
        if (!ConsumeStructData.ContainsKey(id)) {
            return null;
        }
        return ConsumeStructData[id];
    }

    public ConsumeItemStruct GetConsumeItemById(int id) {
        if (!ConsumeStructItemData.ContainsKey(id)) {
            return null;
        }
        return ConsumeStructItemData[id];
    }

    public override void Dispose(bool gc = false) {
        
    }
}

public class ConsumeStruct {
    /// <summary>
    ///  消费Id
    /// </summary>
    public int id;
    /// <summary>
    ///  消耗的金币
    /// </summary>
    public int consume_gold;
    /// <summary>
    ///  消耗的钻石
    /// </summary>
    public int consume_diamond;
    /// <summary>
    ///  消耗的碎片
    /// </summary>
    public int consume_debris;
    /// <summary>
    ///  消耗的军魂
    /// </summary>
    public int consume_cardsoul;
    /// <summary>
    ///  不同次数消耗物品的Id
    /// </summary>
    public List<int> consume_items;
    /// <summary>
    ///  备注
    /// </summary>
    public string info;

    public ConsumeStruct() {
    }

    /// <summary>
    /// consume_item is a comma-separated list of integers. Example: "3,5,7" gives [3, 5, 7]. Every
    /// entry has to parse as an int, or int.Parse throws.
    /// </summary>
    public void ParseXml(ConsumeData dictionary) {
        id = dictionary.id;
        consume_gold = dictionary.consume_gold;
        consume_diamond = dictionary.consume_diamond;
        consume_debris = dictionary.consume_debris;
        consume_cardsoul = dictionary.consume_cardsoul;
        consume_items = new List<int>();
        string[] comsum = dictionary.consume_item.Split(new char[]{','});
        for (int i = 0; i < comsum.Length; i++)
        {
            consume_items.Add(int.Parse(comsum[i]));
        }
        info = dictionary.info;
    }
}
public class ConsumeItemStruct
{
    /// <summary>
    /// 消耗的物品实例化中的Id
    /// </summary>
    public int id;
    /// <summary>
    /// 消耗物品的Id
    /// </summary>
    public int item_model_id;
    /// <summary>
    /// 消耗物品的数量
    /// </summary>
    public int number;
    
    public ConsumeItemStruct() {
        
    }
    public void ParseXml(Consume_itemData dictionary)
    {
        id = dictionary.id;
        item_model_id = dictionary.item_model_id;
        number = dictionary.number;
    }
}

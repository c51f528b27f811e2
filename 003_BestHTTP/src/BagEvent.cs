/// <summary>
/// Sixteen bag event identifiers, numbered 0 to 15 in declared order, with no explicit values.
/// </summary>
public enum BagEvent
{
	bag_gc_container,
	bag_gc_update_item_num,
	bag_gc_add_item,
	bag_gc_remove_item,
    bag_gc_sort,
	bag_gc_sell,
	bag_gc_use,
	bag_useOrSell,
	bag_addGeneral,
	AddItem,
	SellItemSuccess,
	UpdateGetItem,
	UpdateItem,
	UpdateItemNum,
	UseItemSuccess,
	VALUE_CHANGED,
}

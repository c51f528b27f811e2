/// <summary>
/// Five city discovery event identifiers, numbered 0 to 4 in declared order.
/// </summary>
public enum CityDiscoveryEvent
{
	sce_show_next_item,
	cde_GC_EXPLORE_CITY,
	cde_GC_MANY_EXPLORE_CITY,
	cde_GC_GC_RECEIVE_CITY_CHEST,
	cde_GC_GET_EXPLORE_INFO,
}

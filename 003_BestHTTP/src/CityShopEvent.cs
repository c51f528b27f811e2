/// <summary>
/// Five city shop events, city_shop_update at 0 through city_shop_no_open at 4.
/// </summary>
public enum CityShopEvent
{
	city_shop_update,
	city_shop_buy,
	city_shop_refresh,
	city_shop_select_item,
	city_shop_no_open,
}

/*
 * Wraps one reward icon cell. The constructor adds a common item under the given transform,
 * removes its box collider and keeps its icon and quality sprites. Presses report the icon sprite
 * name, parsed as an int, to the caller. The UpdateInfo overloads set the icon and frame from
 * given names, from a reward entry, or from the current city's revenue item.
 */
using UnityEngine;
using Civil.CommonItem;

public class Salary {
	public Transform transform;

	public UISprite sprite_icon;
	public UISprite sprite_quality;
	public UILabel label_name;
	
	public System.Action<int,bool> onPress = null;

	public Salary(Transform trans, System.Action<int,bool> action) {
		transform = trans;

		GameObject CommonItem = CivilCommonItem.AddCommonItem(transform.gameObject, new Vector2(0, 0));
		UnityEngine.Object.Destroy(CommonItem.GetComponent<BoxCollider>());
		sprite_icon = CommonItem.transform.Find("Sprite_Icon").GetComponent<UISprite>();
		sprite_quality = CommonItem.transform.Find("Sprite_Quality").GetComponent<UISprite>();

		SpriteProxy.SetSpriteProxy(sprite_icon, ResPath.ConsumeAtlas);

		onPress = action;

		UIEventListener.Get(transform.gameObject).onPress = OnPressSalary;
	}

	void OnPressSalary(GameObject go, bool state) {
		// int.Parse throws if the sprite name is not an integer; after an item-based update the
		// name holds the item's icon value.
		onPress(int.Parse(sprite_icon.spriteName), state);
	}

	public  void UpdateInfo(string icon, string quality , int count) {
		sprite_icon.spriteName = icon;
		sprite_quality.spriteName = quality;
	}

	public void UpdateInfo(RewardList rewardList) {
		int itemId = rewardList.id;
		// Several reward types replace the id with a fixed item id before the lookup; the other
		// types, and any unlisted type, keep rewardList.id.
		switch(rewardList.type) {
		case (int)RewardType.Gold:
			break;
		case (int)RewardType.Diamond:
			break;
		case (int)RewardType.GangCoin:
			itemId = 900102;
			break;
		case (int)RewardType.Junling:
			itemId = 900101;
			break;
		case (int)RewardType.EXP:
			itemId = 900106;
			break;
		case (int)RewardType.Vit:
			break;
		case (int)RewardType.Ration:
			itemId = 900107;
			break;
		case (int)RewardType.Stone:
			itemId = 900103;
			break;
		case (int)RewardType.Debris:
			itemId = 900104;
			break;
		}
		ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(itemId);
		sprite_icon.spriteName = itemVo.icon.ToString();
		SpriteProxy.SetSpriteProxy(sprite_icon, (AtlasType)itemVo.atlasType);
		sprite_quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)itemVo.quality);
	}

	public void UpdateInfo(int rewardCount) {
		CityData d = GlobalData.CitySystemVo.CityDictionary[GlobalData.CitySystemVo.CurrentCity].BaseData;
		int max = d.revenue_count;
		int itemId = d.item_module_id;
		// Once rewardCount reaches the city's revenue_count, nothing changes and the sprites keep
		// their previous state.
		if(rewardCount < max) {
			ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(itemId);
			SpriteProxy.SetSpriteProxy(sprite_icon, (AtlasType)itemVo.atlasType);
			sprite_icon.spriteName = itemVo.icon.ToString();
			sprite_quality.spriteName = sprite_quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)itemVo.quality);
		}
	}
}

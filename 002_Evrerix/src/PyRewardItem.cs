/*
 * Shows one pyramid tower reward: a common item frame with an icon and a quality border, plus a
 * name label with the count. Awake builds the frame once under this object, and UpdataData then
 * sets the atlas, border and text from an OutputDataBaseVO.
 */
using Assets.Scripts.utils;
using UnityEngine;

/// <summary>
/// 金字塔高塔 奖励物品
/// </summary>
public class PyRewardItem : MonoBehaviour {

	private UISprite spriteFrame;
	private UISprite spriteIcon;//物品icon
	private UILabel itemName;//物品名称
	private OutputDataBaseVO data;
	private GameObject CommonItem;

	void Awake() {
		CommonItem = Civil.CommonItem.CivilCommonItem.AddCommonItem(gameObject.transform.gameObject, new Vector2(0,0));
		spriteFrame = CommonItem.transform.Find("Sprite_Quality").GetComponent<UISprite>();
		spriteIcon = CommonItem.transform.Find("Sprite_Icon").GetComponent<UISprite>();
		itemName = transform.Find("Icon_Name").GetComponent<UILabel>();
	}

	/// <summary>
	/// 更新物品数据
	/// </summary>
	/// <param name="outputDataBaseVO">Output data.</param>
	public void UpdataData(OutputDataBaseVO outputDataBaseVO) {
		if (outputDataBaseVO == null){
			return;
		}
		data = outputDataBaseVO;
		ItemVo itemVo = null;
		// Only ITEM and EQUIP choose an atlas and border; other output types keep whatever the
		// icon and frame showed before, though the sprite name and label below are still updated.
		switch ((OutputType)data.ItemType){
			case OutputType.ITEM:
				SpriteProxy.SetSpriteProxy(spriteIcon, AtlasType.Item);
				spriteFrame.spriteName = GameColorUtils.GetIconSpriteNameByQuality((byte)data.Quality);
				break;
			case OutputType.EQUIP:
				itemVo = GlobalData.ItemDataMng.GetItemData(data.outputid);
				SpriteProxy.SetSpriteProxy(spriteIcon, itemVo.atlasType);
				spriteFrame.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)itemVo.quality, itemVo.type);
				break;
		}
		spriteIcon.spriteName = data.outputid.ToString();
		// An empty Number counts as 1: Name Gem with Number empty shows Gem *1, and with Number 5
		// it shows Gem *5.
		string number = data.Number.Equals(string.Empty) ? "1" : data.Number.ToString();
		itemName.text =  data.Name + " *" + number;
	}

}

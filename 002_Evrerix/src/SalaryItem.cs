/*
 * Wraps one salary reward row: the constructor adds a common item at a fixed offset and keeps its
 * quality, icon, Sprite_FuwenIcon and label parts. Both UpdateData overloads look up item data by
 * id, set the icon, pick the frame by quality and item type, and write the name and count; one
 * reads a JSON object, the other an output record.
 */
using UnityEngine;
using Civil.CommonItem;
using SimpleJson;
using Proto;

#region 

public class SalaryItem
{
    public Transform transform;
    private UISprite sprite_quality;
    private UISprite sprite_icon;
    private UILabel label_name;
    private GameObject CommonItem;
    private UISprite fuWenIcon;

	 public SalaryItem (Transform tran)
    {
		transform = tran;
        CommonItem = CivilCommonItem.AddCommonItem(transform.gameObject, new Vector2(-122, -4));
        sprite_quality = CommonItem.transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
        sprite_icon = CommonItem.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
        fuWenIcon = CommonItem.transform.FindChild("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
		label_name = transform.FindChild("Label").GetComponent<UILabel>();
	
	}

    internal void UpdateData(JsonObject jsonData)
    {
        // The JSON must hold id, count and quality keys whose text parses as numbers; quality must
        // fit a byte (0 to 255), or byte.Parse throws.
        int itemId=int.Parse(jsonData["id"].ToString());
        int itemCount=int.Parse(jsonData["count"].ToString());
        byte Quality = byte.Parse(jsonData["quality"].ToString());
        ItemVo itemConfiCv = GlobalData.ItemDataMng.GetItemData(itemId);
        // Type 13 items get their icon from setMatrixStoneIcon, which also receives the extra icon
        // sprite; other types use the atlas and icon from the item data.
        if (itemConfiCv.type == 13)
        {
            CivilCommonItem.setMatrixStoneIcon(itemConfiCv.itemModelId, sprite_icon, fuWenIcon);
        }
        else
        {
            SpriteProxy.SetSpriteProxy(sprite_icon, (AtlasType)itemConfiCv.atlasType);
            sprite_icon.spriteName = itemConfiCv.icon.ToString();
        }

        sprite_quality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType(Quality, itemConfiCv.type);

        // Example: an item named X with count 3 shows the text "X *3".
        label_name.text = itemConfiCv.name+ " *" + itemCount;
    }

    public void UpdateData(OutputDataBaseVO baseVo)
    {
        ItemVo itemConfig = GlobalData.ItemDataMng.GetItemData(baseVo.outputid);
        if (itemConfig.type == 13)
        {
            CivilCommonItem.setMatrixStoneIcon(itemConfig.itemModelId, sprite_icon, fuWenIcon);
        }
        else
        {
            SpriteProxy.SetSpriteProxy(sprite_icon, (AtlasType)itemConfig.atlasType);
            sprite_icon.spriteName = itemConfig.icon.ToString();
        }
        sprite_quality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)baseVo.Quality, itemConfig.type);

        label_name.text = itemConfig.name + " *" + baseVo.Number;
    }

}
#endregion

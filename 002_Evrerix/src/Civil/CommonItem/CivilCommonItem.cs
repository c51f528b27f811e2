/*
 * Static helpers for item UI. The first reuses or creates a child named CommonItem under a parent,
 * activates it and moves it to a local position. The second fills two sprites for a stone item
 * from the item table and the stone data manager.
 */
using UnityEngine;
using Civil.Data;

namespace Civil.CommonItem { 
    public class CivilCommonItem {


        public static GameObject AddCommonItem(GameObject parent, Vector3 pos) {

            GameObject item;
            // An existing CommonItem child is reused, so repeated calls keep one instance per
            // parent. Only when none exists is the prefab instantiated and renamed, so the next
            // lookup finds it.
            if (parent.transform.FindChild("CommonItem")) {
                item = parent.transform.FindChild("CommonItem").gameObject;
            } else {
                string res = ResPath.CommonPrefabPath + "CommonItem";
                item = ResourceLoader.Instantiate(res, parent);
                item.name = "CommonItem" ;
            }
            item.SetActive(true);

            item.gameObject.transform.localPosition = pos;
            return item;
        }


        public static void setMatrixStoneIcon(int itemId, UISprite spriteIcon, UISprite spriteMatrixStoneIcon) { 
            var itemData = (ItemData)DATA.GetItemInFileById("item", itemId); 
            var quality = (byte)itemData.quality;
            var name = itemData.name;
            name = Util.Instance.GetColorByQuality(name, quality);

            Law_stone_attrData law_stone_attrData = GlobalData.StoneDataMng.GetData(itemId);

            string remarkIdx = string.Empty;
            SpriteProxy.SetSpriteProxy(spriteIcon, itemData.altasType);
            // BgSprite picks the background from quality and rune type and also outputs remarkIdx,
            // which the marker sprite below needs.
            spriteIcon.spriteName = StoneMatrixBagItem.BgSprite((byte)quality, law_stone_attrData.runeType, out remarkIdx);

            // Only the first underscore-separated entry of attributes selects the marker sprite; a
            // string without underscores is its own first entry.
            string[] abilitys = law_stone_attrData.attributes.Split('_');
            string ability = abilitys[0];
            SpriteProxy.SetSpriteProxy(spriteMatrixStoneIcon, itemData.altasType);
            spriteMatrixStoneIcon.spriteName = StoneMatrixBagItem.RemarkSprite(remarkIdx, ability);
            spriteMatrixStoneIcon.gameObject.SetActive(true);
        
        }
    } 
}

/*
 * Wraps one reward icon placed under a given Transform. The constructor adds a common item object,
 * finds its icon, rune digit, count, quality frame and background sprites, and gets or adds three
 * tweeners kept disabled. UpdateInfo(OutputDataBaseVO) picks the icon atlas from the output type
 * and passes item id, count, quality and item type to the other UpdateInfo, which sets sprites and
 * the background. PlayAnimation moves, fades and shrinks the item together toward a target and can
 * run a callback when the move ends.
 */
using Civil.CommonItem;
using Civil.Data.Scene;
using Civil.StoneMatrix;
using UnityEngine;

public class NewDialogAwardItem
{
    private UISprite sprite_icon;
    private UISprite sprite_Fuwen;
    private UILabel label_count;
    private UISprite sprite_quality;

    private TweenPosition tp_item;
    private TweenAlpha ta_item;
    private TweenScale ts_item;

    /// <summary>
    /// Root of the item; NameDialogurePanel destroys its gameObject when trimming rewards.
    /// </summary>
    public Transform transform;

    /// <summary>
    /// Callback for the move's end, read by the finish lambda when the tween completes.
    /// </summary>
    private System.Action action;
    UISprite Background;
    
    GameObject CommonItem;

    public NewDialogAwardItem(Transform trans)
    {
        transform = trans;

        CommonItem = CivilCommonItem.AddCommonItem(transform.gameObject, new Vector2(0, 0));

        sprite_icon = CommonItem.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        sprite_Fuwen = CommonItem.transform.Find("Sprite_Icon/Sprite_FuwenIcon").GetComponent<UISprite>();
        label_count = CommonItem.transform.Find("Label_Num").GetComponent<UILabel>();
        sprite_quality = CommonItem.transform.Find("Sprite_Quality").GetComponent<UISprite>();
        Background = CommonItem.transform.Find("Sprite_IconBg").GetComponent<UISprite>();
        
        label_count.gameObject.SetActive(true);
        // Tweeners already on the object are reused, otherwise added; they stay disabled so
        // nothing plays until PlayAnimation.
        tp_item = transform.GetComponent<TweenPosition>() ?? transform.gameObject.AddComponent<TweenPosition>();
        tp_item.enabled = false;
        ta_item = transform.GetComponent<TweenAlpha>() ?? transform.gameObject.AddComponent<TweenAlpha>();
        ta_item.enabled = false;
        ts_item = transform.GetComponent<TweenScale>() ?? transform.gameObject.AddComponent<TweenScale>();
        ts_item.enabled = false;

        // Background is hidden by default and shown only for the item types checked in UpdateInfo.
        Background.gameObject.SetActive(false);
       
      }

    /// <summary>
    /// The icon sprite name is the item id, e.g. id 1001 gives sprite "1001"; quality is cast to
    /// byte for the frame lookup.
    /// </summary>
    public void UpdateInfo(int itemModuleId, string count, int quality,int qualityType)
    {
        sprite_icon.spriteName = itemModuleId.ToString();

        label_count.text =  count;

        sprite_quality.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)quality,qualityType);

        if (qualityType == 5||qualityType==8||qualityType==11||qualityType==12)//道宝碎片,神将机遇
        {
            Background.gameObject.SetActive(true);
        }
        else if (qualityType == 13)//符文碎片
        {
            // For type 13 the icon and the digit overlay come from GetMatrixStoneSprite, and the
            // icon atlas is set from the item's atlas type.
            ItemData itemdata = (ItemData)DATA.GetItemInFileById("item", itemModuleId);
            string digit = string.Empty;
            string sprite=string.Empty;
            StoneMatrixBagItem.GetMatrixStoneSprite(itemModuleId,out digit,out sprite);
           
            SpriteProxy.SetSpriteProxy(sprite_icon, itemdata.altasType);
            sprite_icon.spriteName = sprite;
            SpriteProxy.SetSpriteProxy(sprite_icon, itemdata.altasType);
            sprite_Fuwen.spriteName = digit;
            sprite_Fuwen.gameObject.SetActive(true);

            Background.gameObject.SetActive(true);
        }
        else
        {
            Background.gameObject.SetActive(false);
        }
    }

    //id字段存放物品ID或者英雄ID
    public void UpdateInfo(OutputDataBaseVO data)
    {
        // Resource and Treasure only choose an atlas and leave item null, so type 0 is passed on
        // and the background is hidden. Item and every other type look up the item data for both
        // atlas and type.
        ItemVo item = null;
        switch (data.ItemType)
        {
            case OutputType.Resource: //资源
                SpriteProxy.SetSpriteProxy(sprite_icon, AtlasType.Global_Resource);
                break;
            case OutputType.Treasure: //宝物
                SpriteProxy.SetSpriteProxy(sprite_icon, AtlasType.TreasureIcon);
                break;
            case OutputType.Item: //物品
                item = GlobalData.ItemDataMng.GetItemData(data.outputid);
                SpriteProxy.SetSpriteProxy(sprite_icon, item.atlasType);
                break;
            default:
                item = GlobalData.ItemDataMng.GetItemData(data.outputid);
                SpriteProxy.SetSpriteProxy(sprite_icon, item.atlasType);
                break;
        }
        UpdateInfo(data.outputid, data.Number, data.Quality, item == null ? 0 : item.type);
    }

    /// <summary>
    /// All three tweens share dur and delay: position from the current local position to the
    /// target, alpha 1 to 0 and scale 1 to 0.1 in x and y.
    /// </summary>
    public void PlayAnimation(Vector3 to, float dur, float delay, System.Action act=null)
    {
        tp_item.from = transform.localPosition;
        tp_item.to = to;
        tp_item.duration = dur;
        tp_item.delay = delay;
        tp_item.ResetToBeginning();
        tp_item.PlayForward();
        action = act;
        if (action != null)
        {
            // SetOnFinished clears the tween's earlier finished handlers before adding this one.
            tp_item.SetOnFinished(() => action());
        }

        ta_item.from = 1;
        ta_item.to = 0;
        ta_item.duration = dur;
        ta_item.delay = delay;
        ta_item.ResetToBeginning();
        ta_item.PlayForward();
       
        ts_item.from = Vector3.one;
        ts_item.to = new Vector3(0.1f, 0.1f, 1);
        ts_item.duration = dur;
        ts_item.delay = delay;
        ts_item.ResetToBeginning();
        ts_item.PlayForward();
    }
}

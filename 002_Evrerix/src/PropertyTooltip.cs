/*
 * Shows a small tip with an icon and two text lines at a given local position, optionally with a
 * countdown that refreshes each second. Initialize builds the common icon, fixes its frame and
 * sets a default atlas. Show re-activates and fills the tip. Hide deactivates it and stops the
 * countdown.
 */
using Civil.Common;
using Civil.Data.Format;
using UnityEngine;
using UnityEngine.UI;
using Civil.CommonItem;
public class PropertyTooltip : WindowControl
{
    UISprite spriteIcon;
    UISprite sprite_Quality;
    UILabel labelInfo1;
    UILabel labelInfo2;
    UILabel labelRemainingTime;

    GameObject CommonItem;
    public override void Initialize()
    {
        CommonItem = CivilCommonItem.AddCommonItem(transform.gameObject, new Vector2(-180, 60));
        spriteIcon = CommonItem.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        sprite_Quality = CommonItem.transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
        // The frame is set once here with quality 4, and Show never changes it.
        sprite_Quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(4);

        labelInfo1 = Find("Label_Info1") as UILabel;
        labelInfo2 = Find("Label_Info2") as UILabel;
        labelRemainingTime = Find("Label_Time") as UILabel;
        SpriteProxy.SetSpriteProxy(spriteIcon, ResPath.ConsumeAtlas);
    }


    /// <summary>Shows a consumable (ration, gold, diamond) with its icon from the consume atlas.</summary>
    public void Show(Vector3 pos, string iconName, string info1, string info2)
    {
        // Uses the consume atlas for the icon and no countdown.
        Show(pos, iconName, info1, info2, (int)AtlasType.UI_Consume);
    }

    /// <summary>
    /// Each call resets the atlas, sprite and texts. dymic turns the countdown label on, and
    /// without it the label is hidden.
    /// </summary>
    public void Show(Vector3 pos, string iconName, string info1, string info2, int atlasType, bool dymic = false)
    {
        if (!this.gameObject.activeSelf)
            this.gameObject.SetActive(true);
       this.transform.localPosition = pos;
       SpriteProxy.SetSpriteProxy(spriteIcon, atlasType);
       spriteIcon.spriteName = iconName;
       labelInfo1.text = info1;
       labelInfo2.text = info2;

       if (dymic)
       {
           //开启倒计时
           labelRemainingTime.gameObject.SetActive(true);
           // Calls the player model's ration cooldown method, then starts calculateTime
           // immediately, repeating every second.
           PlayerModel.Instance.CG_GET_RATION_CD();
           // InvokeRepeating finds calculateTime by its name string, so renaming the method breaks
           // the countdown.
           InvokeRepeating("calculateTime", 0, 1);
       }
       else
       {
           //关闭倒计时
           labelRemainingTime.gameObject.SetActive(false);
       }
    }

    void calculateTime()
    {
        // Reformats the remaining time from TimeManager on each tick.
        labelRemainingTime.text = TimeManager.FormatTime(TimeManager.Instance.NextFatigueRemainingTime);
    }


    public void Hide()
    {
        this.gameObject.SetActive(false);
        // Cancels the repeating call by the same name string that Show used.
        CancelInvoke("calculateTime");
    }
}

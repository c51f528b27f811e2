/*
 * Shows one skill slot of the current strategos as a list item and handles its upgrade button.
 * Awake caches the child widgets by path and hooks a press handler on the background and a click
 * handler on the upgrade button. OnSetItemData redraws the item from a StrategosSkillHoleVO
 * whenever the list assigns data. Pressing broadcasts a show-tips event with the slot data and
 * releasing broadcasts a close event. A click broadcasts the upgrade request with the slot data
 * and index only after several checks pass in a fixed order.
 */
using Assets.Scripts.Function;
using Assets.Scripts.utils;
using Civil.Data;
using Civil.Data.Strategos;
using Config;
using UnityEngine;

/// <summary>
/// 武将技能
/// </summary>
public class StrategosSkillItemControl : BaseCustomItem
{
    private UISprite skillItem;
    /// <summary>
    /// Slot data from the latest OnSetItemData call; both event handlers read it.
    /// </summary>
    private StrategosSkillHoleVO skillvo;
    private UISprite sprite_Quality;
    private GameObject button_Update;
    private UILabel label_Money;
    private UILabel label_Level;
    private UILabel nameLabel; //名称
    private Transform background;
    private UISprite button_Update_BG;
    private UISprite sprite_Money;
    private Transform container;
    private UILabel label_disContainer;
    /// <summary>
    /// Semi-transparent black (alpha 0.8) used to dim the icon of a closed slot.
    /// </summary>
    private readonly Color myBlackColor = new Color(0, 0, 0, 0.8f);

#pragma warning restore 0649
    private int itmeIndex = -1;

    protected override void Awake()
    {
        base.Awake();
        skillItem = transform.FindChild("Sprite_Quality/IconSprite").GetComponent<UISprite>();
        sprite_Quality = transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
        sprite_Money = transform.FindChild("ActiveContainer/Sprite_Money").GetComponent<UISprite>();
        nameLabel = transform.FindChild("NameLabel").GetComponent<UILabel>();
        container = transform.FindChild("ActiveContainer");
        label_disContainer = transform.FindChild("Label_Disactive").GetComponent<UILabel>();
        label_Money = transform.FindChild("ActiveContainer/Label_Money").GetComponent<UILabel>();
        label_Level = transform.FindChild("Label_Level").GetComponent<UILabel>();
        button_Update = transform.FindChild("Button_Update").gameObject;
        button_Update_BG = transform.FindChild("Button_Update/Background").GetComponent<UISprite>();
        background = transform.FindChild("Background");
        UIEventListener.Get(button_Update.gameObject).onClick = OnClickUpdate;
        UIEventListener.Get(background.gameObject).onPress += OnPress;
    }


    private void OnPress(GameObject go, bool state)
    {
        if (state)
        {
            //按下 播放提示框弹出声音
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            // Passes this transform along with the data so the listener can place the tip box next
            // to this item.
            Messenger.Broadcast(StrategosModuleEvent.ShowTips.ToString(), skillvo, transform);
        }
        else
        {
            Messenger.Broadcast(StrategosModuleEvent.CloseTips.ToString());
        }
    }

    private void OnClickUpdate(GameObject go)
    {
        // The tip flag is cleared before any check, so even a refused click drops the highlight
        // that OnSetItemData draws from isTip on the next refresh.
        skillvo.isTip = false;
        // The checks run in this order and the first failure shows its own message and stops:
        // feature unlocked, slot open, enough gold, skill level below strategos level.
        if (!GlobalData.FunctionOpenVO.GetState(EFunctions.strategos_skill))
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(EFunctions.strategos_skill));
            return;
        }

        if (!skillvo.IsOpen)
        {
            //播放系统提示音
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_StrategosSkillItemControl_0"));
            return;
        }
        if (skillvo.NextSkillLevelData.need_gold > GlobalData.PlayerVo.gold)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            // Not enough gold asks a two-button question; confirming opens the resource tip,
            // cancelling does nothing.
            ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("file_cs_StrategosSkillItemControl_1"),
                () =>
                {
                    AudioManager.Play(AudioEnum.Audio_Popup_Window);
                    Messenger.Broadcast(ResourceTipEvent.ShowResourceTip.ToString());
                }, () => { });
            return;
        }
        // The skill level must stay below the strategos level: with strategos level 10 a skill at
        // 9 may upgrade, a skill at 10 may not.
        if (skillvo.SkillLevelData.level >= GlobalData.Strategosvo.CurrentStrategos.Level)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_StrategosSkillItemControl_2"));
            return;
        }

        Messenger.Broadcast(StrategosModuleEvent.UpdateSkill.ToString(), skillvo, itemIndex);
    }

    public override void OnSetItemData(int index, object obj)
    {
        // Button colour and visibility are reset first so each call starts from the same state
        // whatever data the item showed before.
        button_Update_BG.color = GameColorUtils.BlackColor;
        button_Update.gameObject.SetActive(true);
        base.OnSetItemData(index, obj);
        skillvo = obj as StrategosSkillHoleVO;
        if (skillvo == null)
        {
            // With no slot data only the icon is hidden; the labels keep their earlier text.
            skillItem.gameObject.SetActive(false);
            return;
        }
        skillItem.gameObject.SetActive(true);
        nameLabel.text = skillvo.SkillLevelData.name;
        label_Level.text = skillvo.SkillLevelData.level + LS.Str("tongyidengjixianshi_1");
        // The cost shown is the gold needed for the next skill level, not the current one.
        label_Money.text = skillvo.NextSkillLevelData.need_gold.ToString();

        // The icon comes from the strategos_skill config row found by the skill id of the current
        // level.
        Strategos_skillData td = (Strategos_skillData)DATA.GetItemInFileById("strategos_skill", skillvo.SkillLevelData.skill_id);
        skillItem.spriteName = td.iconid.ToString();
        if (skillvo.IsOpen)
        {
            container.gameObject.SetActive(true);
        }
        else
        {
            container.gameObject.SetActive(false);
        }
        var temp = LS.Str("strategos_disactive");
        // A closed slot shows the localized lock text filled with the star count it needs; an open
        // slot shows nothing.
        label_disContainer.text = skillvo.IsOpen
            ? string.Empty
            : string.Format(temp, skillvo.SkillLevelData.need_strategos_star);
        skillItem.color = skillvo.IsOpen ? Color.white : Color.black;
        sprite_Quality.color = skillvo.IsOpen ? Color.white : Color.black;
        // For a closed slot the icon ends with the semi-transparent black, because this assignment
        // comes after the one above.
        skillItem.color = skillvo.IsOpen ? Color.white : myBlackColor;
        // The effect plays only once per new slot: IsNew is cleared right away so later refreshes
        // skip it.
        if (GlobalData.Strategosvo.CurrentStrategos.IsUpdate && skillvo.IsNew && skillvo.IsOpen)
        {
            skillvo.IsNew = false;
            SingletonMono<GameBehaviourUtils>.Instance.PlayEffect("Effects/YT_pre/Effect_UIJFzhaomu01", transform, 3);
        }

        if (skillvo.IsOpen)
        {
            if (!GlobalData.FunctionOpenVO.GetState(EFunctions.strategos_skill))
            {
                return;
            }
            // With the feature unlocked, an open slot gets a white button background while its tip
            // flag is set and black otherwise.
            var c = Color.white;
            if (!skillvo.isTip)
            {
                c = GameColorUtils.BlackColor;
            }
            button_Update_BG.color = c;
        }
        //不是自己的战略家不显示升级按钮
        if (GlobalData.Strategosvo.IsMine == false)
        {
            button_Update.gameObject.SetActive(false);
        }
    }
}

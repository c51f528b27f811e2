/*
 * Turns a press on an NGUI widget into a tooltip request. While the press is held, it builds an
 * AwardVo for the stored id and reward type and broadcasts it. On release, it broadcasts the hide
 * event. The tips sound plays in both cases. SetItemModuleId must run first, because the id starts
 * at -1 and presses are ignored until it changes.
 */
using System;
using UnityEngine;
using Civil.Data;
using Civil;
using DG.Tweening;
using DestMath;
using Model.Common;
using Game.Logic;

using Civil.Common;
using GameFramework;
using Config;
using Civil.Data.Format;
using Civil.Data.Card;
using Civil.Data.Enemy;
using Civil.Data.Skill;
using Civil.Data.Item;
using Civil.Data.Stone;
using Civil.Data.LordSkins;

[CustomLuaClass]
/// <summary>
/// 显示单个道具的信息，如图标，名称，单击后的简略信息等
/// </summary>
public class ItemToolTipsItemManager : MonoBehaviour
{
    //奖励类型
    private int rewardType;
    private byte cardQuality;
	private int itemModuleId = -1;
	
    void Awake()
    {
        UIEventListener.Get(gameObject).onPress = OnPressIcon;

        // The collider lets NGUI hit-test this object, so the onPress handler registered above can
        // fire.
        NGUITools.AddWidgetCollider(gameObject);
    }

	/// <summary>
    /// 设置ItemModuleId
    /// </summary>
    /// <param name="id">ItemModuleId</param>
    /// <param name="type">奖励类型</param>
    /// <param name="quality">卡劵的品质</param>
    public void SetItemModuleId(int id, int type = 0, byte quality = 1)
    {
        itemModuleId = id;
        rewardType = type;
        cardQuality = quality;
    }

    private void OnPressIcon(GameObject go, bool state)
    {
        // -1 is the unset value from the field initializer, so nothing is broadcast and no sound
        // plays.
        if (itemModuleId.Equals(-1))
            return;

        if (state)
        {
            AwardVo awardVo = null;
            if (rewardType == 0)
            {
                // Types 0 and 7 both build an item award from the id. Type 1 builds a card award
                // and type 3 a skill award.
                awardVo = Util.Instance.PackageItemAward(itemModuleId);
            }
            else if (rewardType == 1)
            {
                awardVo = Util.Instance.PackageCardAward(itemModuleId, cardQuality, "1");
            }
            else if (rewardType == 7)
            {
                awardVo = Util.Instance.PackageItemAward(itemModuleId);
                // Type 7 reuses the item award but overrides its quality with the stored card
                // quality.
                awardVo.Quality = cardQuality;
            }
            else if (rewardType == 3)
            {
                awardVo = Util.Instance.PackageSkillAward(itemModuleId);
            }
            Messenger.Broadcast<AwardVo>(AwardEvent.AWAED_ITEM_INFORMATION.ToString(), awardVo);

        }
        else
        {
            // Releasing the press hides the tip opened on press-down.
            Messenger.Broadcast(AwardEvent.AWAED_ITEM_INFORMATION_HIDE.ToString());
        }

        AudioManager.Play(AudioEnum.Audio_Tips_Window);
    }
}

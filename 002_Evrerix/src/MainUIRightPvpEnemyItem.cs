/*
 * Shows one enemy action in the right-hand battle panel: a card or skill icon inside a frame
 * sprite, with a tooltip for that action while the slot is pressed. Initialize caches the frame
 * sprite on this object and the icon on its "Sprite" child, hooks the press handler, hides the
 * slot until SetData activates it, and precomputes the tooltip anchor used for skills.
 */
using Assets.Scripts.model.dynamicVo;
using UnityEngine;
using Civil.Const;
using Assets.Scripts.utils;

public class MainUIRightPvpEnemyItem : WindowControl
{
	UISprite quality_icon;
	UISprite item_icon;
	EnemyActionVO itemVo;
	Vector3 vector3;
	
	public override void Initialize()
	{
		quality_icon = transform.GetComponent<UISprite>();
		item_icon = transform.FindChild("Sprite").GetComponent<UISprite>();
		UIEventListener.Get(gameObject).onPress += Press;
		gameObject.SetActive(false);
        Vector3 screenP = GameTool.UIWorldToScreenPoint(transform.position);
        // The tooltip anchor is 120 scaled units left of the slot's screen x plus half the screen
        // width; at scale 1 on a 1280-wide screen, x=900 gives 900-120+640=1420. It is taken once
        // here, so later tweens of the slot don't move it.
        vector3 = new Vector3(screenP.x- 120 * UITool.ScreenScaleX+Screen.width * 0.5f,screenP.y);
    }

	void Press(GameObject go, bool isPress)
	{
		if(isPress)
		{
			// Only Card and Skill actions open a tooltip, and only skills use the anchor;
			// releasing always closes the battle tooltip.
			switch (itemVo.ActionType)
			{
			case EnemyActionType.Card:
                    ApplicationGlobal.tooltip.TooltipCardInfo(itemVo.cardVO); 
				break;
			case EnemyActionType.Skill:
                    ApplicationGlobal.tooltip.TooltipSkillInfo(itemVo.skillVO,vector3);
				break;
			}
		}else
		{
            ApplicationGlobal.tooltip.CloseBattleTooltip();
		}
	}

    public void SetData(EnemyActionVO vo)
    {
        gameObject.SetActive(true);
        itemVo = vo;
        byte quality = 0;
        switch (vo.ActionType)
        {
            case EnemyActionType.Card:
                SpriteProxy.SetSpriteProxy(quality_icon, ResPath.BattleAtlasPath + "Battle");
                quality = itemVo.cardVO.CardQuality;
                // Spell cards take their icon from the spell-card atlas and every other card type
                // from the hero-card atlas; the sprite name is the card id.
                AtlasType type= itemVo.cardVO.GetCardType() == CardDataType.Spell ? AtlasType.SpellCard : AtlasType.HeroCard;
                SpriteProxy.SetSpriteProxy(item_icon, type);
                item_icon.spriteName = itemVo.cardVO.FixedData.CardId.ToString();
            // The card's quality byte selects the frame sprite.
            quality_icon.spriteName = Assets.Scripts.utils.GameColorUtils.GetV5FightIconSpriteNameByQuality(quality);
                break;
            case EnemyActionType.Skill:
                SpriteProxy.SetSpriteProxy(quality_icon, ResPath.BattleAtlasPath + "Battle");
                SpriteProxy.SetSpriteProxy(item_icon, ResPath.SkillAtlasPath + "Skill");
                item_icon.spriteName = itemVo.skillVO.IconId.ToString();
                // Skills get a fixed frame sprite instead of a quality-based one.
                quality_icon.spriteName ="Battle-box-4";
                break;
        }
    }
}

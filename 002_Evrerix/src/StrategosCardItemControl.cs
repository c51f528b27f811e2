/*
 * Draws one formation slot of the current strategos, showing its card, an add icon or a lock.
 * OnSetItemData marks the slot open when the strategos is owned and the slot index is below the
 * star data's embattle_max_numb. For a new or just-upgraded strategos it plays an unlock effect
 * instead of drawing the card, and resetData then clears those flags. A click does nothing in a
 * friend's view; otherwise it warns when the strategos is not owned, opens BattleLineupPanel for
 * an open slot, or names the star a locked slot needs.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.utils;
using Civil.Data.Card;
using Civil.Const;
using Civil.Data.Strategos;
using Assets.Scripts.Common;

public class StrategosCardItemControl : BaseCustomItem {
	
	UISprite icon;
	
	CardVO cardvo;
	
	UISprite background;

	UISprite quality;
	
	UISprite addIcon;
	
	UISprite sprite_Lock;
	
	/// <summary>
	/// This is true when the strategos is owned and this slot index is within the current star's
	/// slot count.
	/// </summary>
	bool isEnough;
	UILabel label_level;
	
	protected override void Awake()
	{
		base.Awake();
		label_level = transform.FindChild("Label_Level").GetComponent<UILabel>();
		icon = transform.FindChild("SkillItem").GetComponent<UISprite>();
		quality = transform.FindChild("Sprite_SkillIcon").GetComponent<UISprite>();
		addIcon = transform.FindChild("Sprite_Add").GetComponent<UISprite>();
		sprite_Lock = transform.FindChild("Sprite_Lock").GetComponent<UISprite>();
		background = transform.FindChild("Background").GetComponent<UISprite>();
		
		UIEventListener.Get(background.gameObject).onClick += OnClick;
	}
	
	void OnClick(GameObject go)
	{
		
		if(GlobalData.Strategosvo.IsFriend)
		{
			return;
		}
		if(!GlobalData.Strategosvo.CurrentStrategos.HasNow)
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_StrategosCardItemControl_0"));
			return;
		}
		
		if(isEnough)
		{
            WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel, null, false);
		}else
		{
			// The star this slot needs is placed between two localized strings.
			var star = GlobalData.Strategosvo.CurrentStrategos.GetStarByCardIndex(itemIndex);
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_StrategosCardItemControl_1") + star + LS.Str("file_cs_StrategosCardItemControl_2"));
		}
	}
	
	public override void OnSetItemData (int index, object obj)
	{
		base.OnSetItemData (index, obj);
		cardvo = obj as CardVO;
		StrategosItemVO curStrategosVo = GlobalData.Strategosvo.CurrentStrategos;
		Strategos_starData starData = curStrategosVo.StarData;
		// Star data with id 0 falls back to the star-0 data of this strategos.
		if (starData.id == 0)
			starData = GlobalData.Strategosvo.GetDataByStar (0, curStrategosVo.StrategosId);
		// For example, an embattle_max_numb of 3 opens indexes 0 to 2 and locks index 3.
		isEnough = curStrategosVo.HasNow && starData.embattle_max_numb > index;
		
		// For a new strategos, each slot runs its effect through a coroutine, and the normal
		// drawing below is skipped.
		if(!GlobalData.Strategosvo.IsFriend && curStrategosVo.IsNew)
		{
			StartCoroutine(CheckIsOpen());
			return;
		}else if(!GlobalData.Strategosvo.IsFriend && curStrategosVo.IsUpdate)
		{
			// After an upgrade, only slots that the previous star lacked play the effect; going
			// from 2 to 4 slots affects indexes 2 and 3.
			Strategos_starData preStarData = GlobalData.Strategosvo.GetDataByStar(curStrategosVo.StrategosStar -1, curStrategosVo.StrategosId);
			if(index >= preStarData.embattle_max_numb && index < starData.embattle_max_numb)
			{
				showEffect();
			}
			return;
		}
		
		// The card parts are shown only when the slot is open and holds a card.
		bool enabled = isEnough && cardvo != null;
		
		quality.gameObject.SetActive(enabled);
		icon.gameObject.SetActive(enabled);
		label_level.gameObject.SetActive(enabled);
		
		// The add icon marks an open, empty slot in the player's own view.
		addIcon.gameObject.SetActive(!GlobalData.Strategosvo.IsFriend && isEnough && cardvo == null);
		
		sprite_Lock.gameObject.SetActive(!isEnough);
		
		if(cardvo == null)return;

		bool isHeroType = cardvo.FixedData.CardType == CardDataType.HeroCard;
		
		AtlasType atlasType = isHeroType ? AtlasType.Head : AtlasType.Soldier;
		
		SpriteProxy.SetSpriteProxy(icon, atlasType);
		
		// Equipment cards take their quality from the fixed data, and all other cards from
		// CardQuality.
		byte quality_spriteName = cardvo.GetCardType() == CardDataType.EquipCard ? (byte)cardvo.FixedData.QualityLevel : cardvo.CardQuality;
		quality.spriteName = GameColorUtils.GetV5FightIconSpriteNameByQuality(quality_spriteName);
		
		icon.spriteName = cardvo.FixedData.CardId.ToString();
		
		// Only hero cards show a level, built from the localized prefix and the card's star.
		label_level.text = cardvo.FixedData.CardType == CardDataType.HeroCard ? LS.Str("tongyidengjixianshi") + cardvo.CardStar : string.Empty;
		
		
		
	}
	
	IEnumerator CheckIsOpen()
	{
		yield return itemIndex * 2;
		
		showEffect();
	}
	
	/// <summary>
	/// Hides the card parts and shows the add icon or the lock. Open slots also play the effect and
	/// hand resetData to PlayEffect, and resetData clears IsNew and IsUpdate so that later redraws
	/// take the normal path.
	/// </summary>
	void showEffect()
	{
		quality.gameObject.SetActive(false);
		icon.gameObject.SetActive(false);
		label_level.gameObject.SetActive(false);
		
		addIcon.gameObject.SetActive(isEnough);
		
		sprite_Lock.gameObject.SetActive(!isEnough);
		
		if(isEnough)
		{
			SingletonMono<GameBehaviourUtils>.Instance.PlayEffect("Effects/YT_pre/Effect_UIJFzhaomu02", transform, 2, resetData);
		}
	}
	
	private void resetData()
	{
		GlobalData.Strategosvo.CurrentStrategos.IsNew = false;
		GlobalData.Strategosvo.CurrentStrategos.IsUpdate = false;
	}

	/// <summary>
	/// In a friend's view, no add icon is offered.
	/// </summary>
	internal void UpdateFriendCard()
	{
		addIcon.gameObject.SetActive(false);
	}
}

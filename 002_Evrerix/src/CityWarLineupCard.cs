/*
 * Drives one numbered slot of a city-war lineup: the slot is either empty or locked (showing a
 * number or lock and a frame) or holds a skill or troop card, and clicks report the shown card's
 * model id with the slot index. Slot state is kept only in what is visible: the icon's sprite name
 * is parsed back as the model id, and the visibility of the lock and number drives State().
 * Filling a slot enables its drag item, while clearing it disables dragging.
 */
using System;
using UnityEngine;

public class CityWarLineupCard : CityWarCard {
	private CityWarDragItem cityWarDragItem;
	private UILabel label_num;
	private UISprite sprite_lock;
	private UISprite sprite_frame0;

	private Transform trans_effect;
	private Transform trans_cancelEffect;
	private Transform trans_changeEffect;

	private int num;
	public Action<int, int> OnClickAction;

	public CityWarLineupCard(Transform trans,int num) : base(trans) {
		this.num = num;
		// The label shows a 1-based slot number, so slot 0 displays "1".
		Transform trans_num = transform.Find("Label_Num");
		if (trans_num != null) {
			label_num = trans_num.GetComponent<UILabel>();
			label_num.text = (num + 1).ToString();
		}
		Transform trans_lock = transform.Find("Sprite_Lock");
		if (trans_lock != null) {
			sprite_lock = trans_lock.GetComponent<UISprite>();
		}		
		UIEventListener.Get(transform.gameObject).onClick = OnClickGo;
		var trans_frame0 = transform.Find("Sprite_Frame0");
		sprite_frame0 = trans_frame0.GetComponent<UISprite>();
		cityWarDragItem = transform.GetComponent<CityWarDragItem>();

	}

	public int Num {
		get {
			return num;
		}
	}

	public int CardModelId {
		get {
			// The icon's sprite name is read as the model id; a hidden icon or a non-numeric name
			// yields 0, since TryParse leaves 0 on failure.
			int result = 0;
			if (NGUITools.GetActive(sprite_icon.gameObject)) {
				int.TryParse(sprite_icon.spriteName, out result);
			}
			return result;
		}
	}

	public void UpdateInfo(CityListCard cityListCard) {
		if (cityListCard == null) {
			UpdateInfo(false);
		}
		else {
			// A card type other than skill or troop leaves the card visuals unchanged, but the
			// slot chrome below is still hidden and dragging is enabled.
			var cardVo = GlobalData.PlayerVo.GetCardVoByModelId(cityListCard.cardId);
			switch (cardVo.GetCardType()) {
				case Civil.Const.CardDataType.SKILL:
					UpdateSkillCard(cityListCard.cardId, cityListCard.cardQuality, cardVo.FixedData.Provision);
					break;
				case Civil.Const.CardDataType.TROOP:
					UpdateTroopCard(cityListCard.cardId, cityListCard.cardQuality, cityListCard.cardStar, cardVo.FixedData.Provision);
					break;
			}
			NGUITools.SetActive(label_num.gameObject, false);
			NGUITools.SetActive(sprite_lock.gameObject, false);
			NGUITools.SetActive(label_num.gameObject, false);
			NGUITools.SetActive(sprite_lock.gameObject, false);
			NGUITools.SetActive(sprite_frame0.gameObject, false);
			NGUITools.SetActive(sprite_cost.gameObject, false);
			NGUITools.SetActive(label_cost.gameObject, false);
			cityWarDragItem.enabled = true;
		}
	}


	public override void UpdateInfo(Civil.Data.Card.CardVO cardvo) {
		base.UpdateInfo(cardvo);
		NGUITools.SetActive(label_num.gameObject, false);
		NGUITools.SetActive(sprite_lock.gameObject, false);
		NGUITools.SetActive(sprite_frame0.gameObject, false);
		NGUITools.SetActive(sprite_cost.gameObject, false);
		NGUITools.SetActive(label_cost.gameObject, false);
		cityWarDragItem.enabled = true;
	}


	/// <summary>
	/// Returns 0 for locked, 1 for empty and unlocked, and 2 for filled. The lock is checked first,
	/// so a visible lock wins even if the number is also active.
	/// </summary>
	public int State() {
		if (sprite_lock.gameObject.activeSelf) {
			return 0;
		}
		else if (label_num.gameObject.activeInHierarchy) {
			return 1;
		}
		else {
			return 2;
		}
	}

	void OnClickGo(GameObject go) {
		AudioManager.Play(AudioEnum.Audio_Button_Click);
		if (OnClickAction != null) {
			// An empty or locked slot reports model id 0 together with its slot index.
			OnClickAction(CardModelId, Num);
		}		
	}

	/// <summary>
	/// Clears the slot: the sprite name "0" plus the hidden icon makes CardModelId return 0. isLock
	/// chooses between showing the lock or the number and picks one of two frame sprites.
	/// </summary>
	public void UpdateInfo(bool isLock) {
		sprite_icon.spriteName = "0";
		NGUITools.SetActive(sprite_icon.gameObject, false);
		sprite_quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(1);
		NGUITools.SetActive(trans_stars.gameObject, false);
		NGUITools.SetActive(label_cost.gameObject, false);
		NGUITools.SetActive(sprite_cost.gameObject, false);
		NGUITools.SetActive(label_num.gameObject, !isLock);
		NGUITools.SetActive(sprite_lock.gameObject, isLock);
		NGUITools.SetActive(sprite_frame0.gameObject, true);
		sprite_frame0.spriteName = isLock ? "Frame-box-zhanqianbuzhen-b" : "Frame-box-zhanqianbuzhen";
		cityWarDragItem.enabled = false;
	}

	///  特效相关

	public void ShowEffect() {
		// Each effect is instantiated under the card on first use and given an EffectController
		// with timer 1; later calls only reactivate the same instance.
		if (trans_effect == null) {
			trans_effect = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIzqpeizhi02", transform.gameObject).transform;
			var effectController = trans_effect.gameObject.AddComponent<EffectController>();
			effectController.timer = 1f;
		}
		NGUITools.SetActive(trans_effect.gameObject,true);
	}

	public void ShowCancel() {
		if (trans_cancelEffect == null) {
			trans_cancelEffect = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIzqchexiao", transform.gameObject).transform;
			var effectController = trans_cancelEffect.gameObject.AddComponent<EffectController>();
			effectController.timer = 1f;
		}
		NGUITools.SetActive(trans_cancelEffect.gameObject,true);
	}

	public void ShowChange() {
		if (trans_changeEffect == null) {
			trans_changeEffect = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIzqtihuan", transform.gameObject).transform;
			var effectController = trans_changeEffect.gameObject.AddComponent<EffectController>();
			effectController.timer = 1f;
		}
		NGUITools.SetActive(trans_changeEffect.gameObject,true);
	}
}

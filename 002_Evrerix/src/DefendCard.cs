/*
 * Wraps a card slot view. The constructor finds its icon, empty, quality, lock and five star
 * sprites, and forwards presses with the current CardVO to a handler supplied by the caller.
 * UpdateInfo with card data fills a reused CardVO and shows the icon, frame and stars; with null
 * it shows an empty locked slot.
 */
using UnityEngine;
using Civil.Const;
using Civil.Data.Card;

public class DefendCard {
	public Transform transform;
	private UISprite sprite_icon;
	private UISprite sprite_empty;
	private UISprite sprite_quality;
	private UISprite sprite_lock;
	private Transform trans_starsParent;
	private UISprite[] sprite_stars;

	private System.Action<CardVO,bool> onPress = null;                                 //点击事件句柄
	
	/// <summary>
	/// Created on the first non-null update and reused after that. It stays null for a slot only
	/// ever shown empty, so presses then pass null to the handler.
	/// </summary>
	private CardVO cardVo = null;       //卡牌数据

	public DefendCard(Transform trans, System.Action<CardVO, bool> action) {
		transform = trans;
		sprite_icon = transform.Find("Sprite_Icon").GetComponent<UISprite>();
		sprite_empty = transform.Find("Sprite_Empty").GetComponent<UISprite>();
		sprite_quality = transform.Find("Sprite_Quality").GetComponent<UISprite>();
		sprite_lock = transform.Find("Sprite_Lock").GetComponent<UISprite>();
		sprite_stars = new UISprite[5];
		trans_starsParent = transform.Find("Stars");

		for(int i = 0, max = sprite_stars.Length; i < max; i++) {
			sprite_stars[i] = trans_starsParent.Find("Sprite_Star" + (i + 1)).GetComponent<UISprite>();
		}

		onPress = action;

		UIEventListener.Get(transform.gameObject).onPress = OnPressCard;
	}

	void OnPressCard(GameObject go, bool state) {
		onPress(cardVo, state);
	}

	public void UpdateInfo(CityListCard cityListCard) {
		if(cityListCard != null) {
			if(cardVo == null) {
				cardVo = new CardVO();
			}

			cardVo.CardModelId = cityListCard.cardId;
			cardVo.CardQuality = cityListCard.cardQuality;
			cardVo.CardStar = (short)cityListCard.cardStar;
			// FixedData is copied from the player's card with the same model id, and its CardType
			// chooses between the hero and monster icon atlas.
			cardVo.FixedData = GlobalData.PlayerVo.GetCardVoByModelId(cardVo.CardModelId).FixedData;

			string icon = cityListCard.cardId.ToString();
			SpriteProxy.SetSpriteProxy(sprite_icon, (cardVo.FixedData.CardType == CardDataType.CARD ? AtlasType.HeroIcon : AtlasType.MonsterIcon));
			string quality = Util.Instance.GetItemFrameSpriteNameByQualityV6(cardVo.CardQuality);
			int starCount = cardVo.CardStar;

			//判断是否完全开启
			bool isOpen = true;	

			NGUITools.SetActive(sprite_icon.gameObject, isOpen);
			NGUITools.SetActive(sprite_empty.gameObject, false);
			NGUITools.SetActive(sprite_lock.gameObject, !isOpen);
			NGUITools.SetActive(trans_starsParent.gameObject, true);

			UpdateInfo(icon, quality, starCount);
		} else {
			sprite_quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(1);
			
			NGUITools.SetActive(sprite_icon.gameObject, false);
			NGUITools.SetActive(sprite_empty.gameObject, true);
			NGUITools.SetActive(sprite_lock.gameObject, true);
			NGUITools.SetActive(trans_starsParent.gameObject, false);
		}
	}

	public void UpdateInfo(string icon, string quality, int starCount) {
		sprite_icon.spriteName = icon;
		sprite_quality.spriteName = quality;

		for(int i = 0, max = sprite_stars.Length; i < max; i++) {
			// Example: starCount 3 shows stars 1 to 3 and hides 4 and 5; counts above 5 show all
			// five.
			NGUITools.SetActive(sprite_stars[i].gameObject, i < starCount);
		}
	}
}

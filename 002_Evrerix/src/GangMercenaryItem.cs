/*
 * Shows one mercenary card in a list row: Awake caches the child widgets and five star sprites,
 * then UpdateMercenaryInfo fills them from a CardVO. The card type picks the icon atlas, and the
 * card's star count decides how many stars are lit.
 */
using UnityEngine;

public class GangMercenaryItem : MonoBehaviour {

	private UISprite spriteFrame;
	private UISprite spriteIcon;
	private UISprite[] spriteStars;
	private UILabel playerName;
	private UILabel lblNum;
	private Transform starsParent;
	public Civil.Data.Card.CardVO mercenaryVo;

	void Awake()
	{
		playerName = transform.Find ("Label_name").GetComponent<UILabel>();
		spriteFrame = transform.Find ("Sprite_kuang").GetComponent<UISprite>();
		spriteIcon = transform.Find ("Sprite_icon").GetComponent<UISprite>();
		lblNum = transform.Find ("Label_num").GetComponent<UILabel>();
		starsParent = transform.Find ("Stars");
		// The star count is fixed at five, found as children "Star0" to "Star4" under "Stars".
		// UpdateStars relies on this array being filled before it is first called.
		spriteStars = new UISprite[5];
		for (int i = 0,Count = spriteStars.Length;i<Count;i++)
		{
			spriteStars[i] = starsParent.Find("Star" + i).GetComponent<UISprite>();
		}
	}

	public void UpdateMercenaryInfo(Civil.Data.Card.CardVO data)
	{
		if(data == null)
		{
			return;	
		}
		this.mercenaryVo = data;

		// A CardModelId of 0 is filled in from FixedData.CardId on the stored card before anything
		// is drawn.
		if(mercenaryVo.CardModelId == 0)
		{
			mercenaryVo.CardModelId = mercenaryVo.FixedData.CardId;
		}
		bool isSoldier = mercenaryVo.FixedData.CardType == Civil.Const.CardDataType.Soldier;
		// Soldier cards take their icon from the troop atlas and all other card types from the
		// king atlas. The atlas is set before spriteName, because the name (the CardId as text) is
		// looked up in that atlas.
		AtlasType altasType = isSoldier ? AtlasType.CardTroopHuiSprite : AtlasType.CardKingHuiSprite;
		
		//基础信息
		SpriteProxy.SetSpriteProxy(spriteIcon, altasType);
		lblNum.text = mercenaryVo.FixedData.Provision.ToString() ;
		spriteIcon.spriteName = mercenaryVo.FixedData.CardId.ToString();
		playerName.text = mercenaryVo.PlayerName.ToString();
		spriteFrame.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(mercenaryVo.CardQuality);
		//星星数据
		UpdateStars(mercenaryVo.CardStar);
	}

	private void UpdateStars(int starNum)
	{
		for(int i = 0, Count = spriteStars.Length; i < Count; i ++)
		{
			// Star i is shown only when i < starNum. For starNum 3, stars 0, 1 and 2 are shown and
			// 3 and 4 are hidden. A value of 0 or below hides all five, and 5 or more shows all
			// five.
			spriteStars[i].gameObject.SetActive(i < starNum);
		}
	}
}

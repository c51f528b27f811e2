using UnityEngine;
using mdyx2;

public class FriendNewItemControl : BaseCustomItem
{
	private UISprite icon;
	private UISprite selectedSp;
	private UISprite background;

	private UISprite spriteVip;
	private UILabel vipLabel;
	private UILabel nameLabel;
	private UILabel levelLabel;
	private UILabel powerLabel;

	private FriendItemData itemData;

	/// <summary>
	/// Static and shared by every item, so the highlight follows the list index when items are
	/// recycled, not the player shown.
	/// </summary>
	public static int selectedIndex = 0;

	public FriendItemData ItemData{
		get{
			return itemData;
		}
	}

	public static FriendNewItemControl selectedObject;
	private readonly Color nameColor = new Color(0,255,24);
	private readonly Color powerColor = new Color(255,246,0);



	protected override void Awake ()
	{
		base.Awake ();
        background = transform.FindChild("Background").GetComponent<UISprite>();
        icon = transform.FindChild("PlayerSprite").GetComponent<UISprite>();
        selectedSp = transform.FindChild("SelectedSprite").GetComponent<UISprite>();
        nameLabel = transform.FindChild("Sprite_Name/NameLabel").GetComponent<UILabel>();
        vipLabel = transform.FindChild("Sprite_Vip/VipLabel").GetComponent<UILabel>();
        levelLabel = transform.FindChild("Sprite_Level/NameLabel").GetComponent<UILabel>();
        powerLabel = transform.FindChild("Sprite_Power/NameLabel").GetComponent<UILabel>();
        spriteVip = transform.FindChild("Sprite_Vip").GetComponent<UISprite>();

		HideSelected ();
		UIEventListener.Get (background.gameObject).onClick += OnClick;
	}

	private void OnAdd () {
		if (itemData == null) {
			return;
		} else {
			AudioManager.Play(AudioEnum.Audio_Tips_Window);
			FriendController.Instance.CG_FRIEND_ADD (itemData.PlayerId);
		}
	}

	private void OnClick (GameObject go) {
		Selected ();
	}

	public void Selected () {
		selectedIndex = itemIndex;
		// Only one highlight stays visible; the previous holder is cleared first.
		if (selectedObject != null) {
			selectedObject.HideSelected ();
		}
		selectedObject = this;
		selectedSp.gameObject.SetActive (true);
	}

	public void HideSelected () {
		selectedSp.gameObject.SetActive (false);
	}

	public override void OnSetItemData (int index, object obj)
	{
		// Null or foreign data leaves the previous player's data and colours on this item.
		if (obj == null) {
			return;
		}
		if (!(obj is FriendItemData)) {
			return;
		}
		FriendItemData itemVo = (FriendItemData)obj;
		base.OnSetItemData (index, obj);
		// A recycled item is highlighted only if its new index matches the stored selection. It
		// then takes over as selectedObject.
		selectedSp.gameObject.SetActive (index == selectedIndex);
		if (index == selectedIndex) {
			selectedObject = this;
		}

		itemData = itemVo;
		icon.spriteName = Util.Instance.GetPlayerIcon (itemVo.Icon);
		nameLabel.text = itemVo.PlayerName;
		levelLabel.text = LS.Str("tongyidengjixianshi") + itemVo.Level;
		powerLabel.text = LS.Str ("file_cs_GameLabelConstant_17") + itemVo.Potency;
		vipLabel.text = "VIP " + itemVo.VipLevel;

		// Only state 1 is treated as offline; every other value gets the online colours.
		bool isOffline = itemVo.OnLineState == 1;
		if (isOffline) {
			background.color = Color.black;
			icon.color = Color.black;
			nameLabel.color = Color.gray;
			levelLabel.color = Color.gray;
			powerLabel.color = Color.gray;
			spriteVip.color = Color.black;
		} else {
			background.color = Color.white;
			icon.color = Color.white;
			nameLabel.color = nameColor;
			levelLabel.color = Color.white;
			powerLabel.color = powerColor;
			spriteVip.color = Color.white;
		}

	}

	private void UpdateButton (UIButton btn, bool enable)
	{
		btn.enabled = enable;
		btn.transform.FindChild ("Background").GetComponent<UISprite>().color = enable ? Color.white : Color.black;
		btn.transform.FindChild ("Label").GetComponent<UILabel>().color = enable ? Color.white : Color.gray;
	}

}

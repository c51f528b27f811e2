/*
 * One entry in the portrait picker. Awake starts it dark with a red requirement label and no
 * selection mark. SetData stores a PlayerIconVO and draws it: type 1 is lit at once, and types 2
 * and 3 are captioned with their level or VIP requirement. The owner calls LevelOpen and VipOpen
 * to light locked entries whose requirement the player now meets; these methods only brighten and
 * never darken.
 */
using Assets.Scripts.utils;
using UnityEngine;

/// <summary>
/// 头像选择项
/// </summary>
public class playerIconItem : MonoBehaviour {
	private int lv;
	public UISprite mark;
	private UISprite playerIcon;
	private UISprite leverBg;
	private UISprite iconBg;
	private UILabel playerLevel;
	public PlayerIconVO item;

	void Awake() {
		playerIcon = transform.Find("icon").GetComponent<UISprite>();
		mark = transform.Find("mark").GetComponent<UISprite>();
		leverBg = transform.Find("level_bg").GetComponent<UISprite>();
		iconBg = transform.Find("icon_bg").GetComponent<UISprite>();
		playerLevel = transform.Find("level_bg/level").GetComponent<UILabel>();
		playerIcon.color = GameColorUtils.BlackColor;
		leverBg.color = GameColorUtils.BlackColor;
		iconBg.color = GameColorUtils.BlackColor;
		playerLevel.color = GameColorUtils.RedColor;
		mark.gameObject.SetActive(false);
	}

	public void SetData(PlayerIconVO data) {
		// A repeat call with the same Id is ignored, so the entry is not redrawn.
		if(data == null || (item != null && item.Id == data.Id)) {
			return;
		}
		item = data;
		initUI();
	}

	private void initUI() {
		playerIcon.spriteName = item.IconId.ToString();
		playerIcon.MakePixelPerfect();
		if(item.Type == 1) {
			playerIcon.color = GameColorUtils.WhiteColor;
			leverBg.color = GameColorUtils.WhiteColor;
			iconBg.color = GameColorUtils.WhiteColor;
			leverBg.gameObject.SetActive(false);
		} else if(item.Type == 2) {
			leverBg.gameObject.SetActive(true);
			playerLevel.text = LS.Str("tongyidengjixianshi") + ":" + item.Data.ToString();
		} else {
			leverBg.gameObject.SetActive(true);
			playerLevel.text = "VIP:" + item.Data.ToString();
		}
	}

	/// <summary>
	/// 按vip等级解锁头像
	/// </summary>
	public void VipOpen(PlayerIconVO data, int viplevel) {
		// Handles VIP levels 1 to 15 only, and lights type 3 entries whose Data does not exceed
		// the VIP level.
		if(viplevel >= 1 && viplevel <= 15) {
			if(data.Data <= viplevel && data.Type == 3) {
				leverBg.color = GameColorUtils.WhiteColor;
				playerIcon.color = GameColorUtils.WhiteColor;
				iconBg.color = GameColorUtils.WhiteColor;
				playerLevel.color = GameColorUtils.WhiteColor;
			}
		}
	}

	/// <summary>
	/// 按玩家等级解锁头像
	/// </summary>
	public void LevelOpen(PlayerIconVO data, int level) {
		// Both sides are divided by 10, and only player levels 10 to 79 are handled. Example:
		// level 35 gives 3, so an entry with Data 30 lights up while one with Data 40 stays dark.
		int needLv = data.Data / 10;
		lv = level / 10;
		if(lv >= 1 && lv <= 7) {
			if(needLv <= lv && data.Type == 2) {
				playerIcon.color = GameColorUtils.WhiteColor;
				iconBg.color = GameColorUtils.WhiteColor;
				playerLevel.color = GameColorUtils.WhiteColor;
				leverBg.color = GameColorUtils.WhiteColor;
			}
		}
	}
}

/*
 * Shows one pyramid treasure box in a list and reacts to taps according to its state byte.
 * UpdateData copies the state, model id and slot index from a BoxItem and sets the sprite, tint
 * and highlight. The click handler reads those copies later, so it acts on the last data given; a
 * null BoxItem leaves the previous copies in place.
 */
using UnityEngine;

public class BoxesItem : MonoBehaviour {
	#region Propertys
	private int idex;
	private int modleId;
	private byte boxState;

	private UISprite boxBg;
	private UISprite selectBg;

	public PyramidMapPanel panelReward;
	private BoxItem boxItem;
	#endregion

	#region 重写父类方法
	void Awake () {
		boxBg = transform.Find("Box_Bg").GetComponent<UISprite>();
		selectBg = transform.Find("Select_Bg").GetComponent<UISprite>();
		selectBg.gameObject.SetActive(false);
		UIEventListener.Get(gameObject).onClick += OnClickBoxes;
	}
	#endregion

	public void UpdateData(BoxItem data, int index) {
		if(data == null) {
			return;
		}
		boxItem = data;
		idex = index;
		modleId = boxItem.modelId;
		boxState = boxItem.state;

		// State 0 draws the box tinted black with no highlight, state 1 draws it white with the
		// highlight shown, and any other value switches to the other sprite with the highlight
		// hidden.
		if(boxState == 0) {
			boxBg.color = Color.black;
			boxBg.spriteName = "icon-baoxiang-b";
			selectBg.gameObject.SetActive(false);
		} else if(boxState == 1) {
			boxBg.color = Color.white;
			boxBg.spriteName = "icon-baoxiang-b";
			selectBg.gameObject.SetActive(true);
		} else {
			boxBg.spriteName = "icon-baoxiang-a";
			selectBg.gameObject.SetActive(false);
		}
	}

	private void OnClickBoxes(GameObject go) {
		if(boxState == 0) {
			PyramidRewardPanel rewardPanel = WindowStack.Instance.OpenWindow(WindowResId.PyramidRewardPanel, panelReward, false) as PyramidRewardPanel;
			// SetBoxesId runs as a coroutine on this item, so it stops if this box's GameObject is
			// disabled or destroyed.
			StartCoroutine(rewardPanel.SetBoxesId(modleId));
		} else if(boxState == 1) {
			// Claiming sends the slot index passed to UpdateData, not the model id.
			PyramidChest(idex);
		} else {
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("pyramid_had_get_box"));
		}
	}

	private void PyramidChest(int boxesId) {
		PyramidMapModel.Instance.CG_PYRAMID_CHEST(boxesId);
	}
}

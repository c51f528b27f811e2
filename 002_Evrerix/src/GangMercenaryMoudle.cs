/*
 * A two-tab gang mercenary dialog that switches between the player's own mercenaries and the whole
 * gang's list. Initialize caches the tab widgets and the two child panels, wires the close button
 * and both tabs, and subscribes to the Mercenary_List_Update event. Dispose removes that
 * subscription. Each tab switch sets the tab sprites, sends the matching request through
 * GangModel, and shows one panel while hiding the other. Show always opens on the own-mercenaries
 * tab.
 */
using UnityEngine;
using Civil.Data.Scene;

public class GangMercenaryMoudle : DomamolDialogBase
{
	//底部按钮
	private UIButton buttonClose;
	
	private Transform OwnTroop;
	private Transform AllTroop;
	private UISprite spriteOwnTroop;
	private UISprite spriteAllTroop;
	private UILabel labelTitle;
	private UILabel labelOwnTroop;
	private UILabel labelAllTroop;
	
	private GangPanel_OwnTroop OwnTroopManager;

	private GangPanel_AllTroop AllTroopManager;

	protected override void Initialize ()
	{
		base.Initialize ();

		labelTitle = transform.Find("Label_Title").GetComponent<UILabel>();
		labelTitle.text = LS.Str ("gang_mercenary");
		
		OwnTroop = transform.Find("OwnTroop");
		spriteOwnTroop = OwnTroop.Find("Sprite_OwnTroop").GetComponent<UISprite>();
		labelOwnTroop = OwnTroop.Find("Label_OwnTroop").GetComponent<UILabel>();
		labelOwnTroop.text = LS.Str ("gang_my_mercenary");

		AllTroop = transform.Find("AllTroop");
		spriteAllTroop = AllTroop.Find("Sprite_AllTroop").GetComponent<UISprite>();
		labelAllTroop = AllTroop.Find("Label_AllTroop").GetComponent<UILabel>();
		labelAllTroop.text =LS.Str ("gang_all_mercenary");

		buttonClose = transform.Find("Button_Close").GetComponent<UIButton>();

		OwnTroopManager = transform.Find("Panel_OwnTroop").GetComponent<GangPanel_OwnTroop>();
		AllTroopManager = transform.Find("Panel_AllTroop").GetComponent<GangPanel_AllTroop>();

		UIEventListener.Get(buttonClose.gameObject).onClick += OnButtonClose;
		UIEventListener.Get(OwnTroop.gameObject).onClick = OnClickOwnTroop;
		UIEventListener.Get(AllTroop.gameObject).onClick = OnClickAllTroop;

		// This subscription must stay paired with the RemoveListener call in Dispose. Otherwise
		// the callback would keep firing on a disposed dialog.
		Messenger.AddListener(GangEvent.Mercenary_List_Update.ToString(), UpdateMercenaryList);
	}



	protected override void Dispose ()
	{
		base.Dispose ();
		Messenger.RemoveListener(GangEvent.Mercenary_List_Update.ToString(), UpdateMercenaryList);
	}
	
	protected override void Show ()
	{
		base.Show ();

		// Each opening resets to the own tab and sends a fresh request, whichever tab was last
		// selected.
		ShowOwnTroop();
	}


	void UpdateMercenaryList() {

		// The update event refreshes the all-mercenaries panel through its Show method, but only
		// while this dialog is active in the hierarchy. Events that arrive while it is hidden are
		// ignored.
		if (gameObject.activeInHierarchy) 
		{
			AllTroopManager.Show();
		}

	}

	private void OnClickOwnTroop(GameObject go)
	{
		AudioManager.Play(AudioEnum.Audio_Label_Switching);
		ShowOwnTroop();
	}
	private void OnClickAllTroop(GameObject go)
	{
		AudioManager.Play(AudioEnum.Audio_Label_Switching);
		ShowAllTroop();
	}

	private void ShowOwnTroop()
	{
		// The tab whose panel is being shown gets "bth-yeqian-b" and the other tab gets
		// "bth-yeqian-a". ShowAllTroop mirrors this assignment.
		spriteOwnTroop.spriteName = "bth-yeqian-b";
		spriteAllTroop.spriteName = "bth-yeqian-a";
		//发送获取雇佣军列表请求
		GangGetMercenary();

		OwnTroopManager.Show();
		AllTroopManager.Hide();
	}
	
	private void ShowAllTroop()
	{
		spriteAllTroop.spriteName = "bth-yeqian-b";
		spriteOwnTroop.spriteName = "bth-yeqian-a";
		GangGetAllMercenary();
		OwnTroopManager.Hide();
		AllTroopManager.Show();
	}

	private void GangGetMercenary()
	{
		GangModel.Instance.CG_GANG_GET_MERCENARY();
	}


	private void GangGetAllMercenary()
	{
		GangModel.Instance.CG_GET_GANG_MERCENARY();
	}
	
	private void OnButtonClose(GameObject go)
	{
		Close();
	}
}

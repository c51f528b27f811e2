/*
 * Player profile dialog: shows the player's stats and lets the player rename, pick a new portrait,
 * redeem a code, toggle music and sound, and reach platform SDK functions. Initialize finds each
 * widget by name, fills static texts from LS.Str and wires click handlers. It also clones one
 * button for each SDK user function the platform reports as open, then creates a
 * PlayerInformationController that fills in the stats. Most actions are forwarded to that
 * controller. The portrait picker is handled here: its grid is built once from the player_icon
 * table, and the chosen id is held in iconId until it is confirmed. Closing calls Dispose, which
 * drops the CDK listener and the controller.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerInformationPanel : JallavanDialogBase {
	#region private field
	private List<GameObject> listIcon = new List<GameObject>();
	/// <summary>
	/// Portrait entries keyed by a running counter that starts at 1, filled on the first opening of
	/// the picker; a non-empty map means the grid already exists.
	/// </summary>
	private Dictionary<int, playerIconItem> listPlayerIcon = new Dictionary<int, playerIconItem>();//所有的头像列表	
	#endregion

	/// <summary>
	/// Id of the portrait picked in the grid, parsed from the entry's GameObject name; 0 means no
	/// valid pick yet, and the confirm button then sends nothing.
	/// </summary>
	private int iconId;
	private PlayerInformationController controller;
	#region public field
	/// <summary>
	/// Supplies the listPlayerIcon keys; it is incremented before each insert.
	/// </summary>
	private int index;
	private UIButton btnClose;
	private UIButton btnSure;
	private UIButton btnSwitchIcon;
	

	private UIButton btnEditorNameCommit;
	private UIButton btnEditorNameCancel;
	private UIButton btnCdkey;
	//cdk
	private UIButton btnCommit;
	private UIButton btnCancel;
	//--end


	private UIButton btnNameEditor;
	private UIButton btnVipEditor;
	private UIButton btnDynamicPref;

	private GameObject mask;

	public UISprite spriteMusic;
	public UISprite spriteSound;
	public UISprite spriteIcon;
	private UISprite spriteIconBtn;
	public UILabel idLabel;
	public UILabel nameLabel;
	public UILabel vipLabel;
	public UILabel levelLabel;
	public UILabel powerLabel;
	public UILabel expPrecentLabel;
	private UILabel switchIconLabel;
	private UILabel labelTitle;
	private UILabel labelVipTip;
	private UILabel labelPowerTex;
	private UILabel labelIdTip;
	private UILabel labelExpTip;
	private UILabel nameEditor;
	private UILabel vipEditor;
	private UILabel labelMusic;
	private UILabel labelSound;
	private UILabel cdKeyTex;
	private UILabel labelName;
	private UILabel btnEditorLabel;
	private UILabel btnCancelLabel;
	private UILabel labelText;
	private UILabel cdkCanelTex;
	private UILabel cdkSureTex;
	private UILabel changeIconTitle;
	private UILabel changeIconSureTex;
	public Transform cdkey;
	public Transform editorNamePanel;
	private Transform changeIconPanel;
	public UIInput editorNameInput;
	public UIInput cdKeyInput;

	private UIGrid grid;
	private UIGrid btnGrid;
	public UISlider expSlider;

	/// <summary>
	/// Starts as the Item_CI template; UpdateIconInfo overwrites it with each new clone, so each
	/// later entry is cloned from the one before it.
	/// </summary>
	private GameObject item;
	#endregion

	#region 重写父类方法
	protected override void Initialize() {
		base.Initialize();
		
		labelTitle = Find("Label_Title") as UILabel;
		switchIconLabel = Find("Label_SwitchIcon") as UILabel;
		labelVipTip = Find("Label_VIPTip") as UILabel;
		labelPowerTex = Find("Label_Power_Tip") as UILabel;
		labelIdTip = Find("Label_Id_Tip") as UILabel;
		labelExpTip = Find("Label_Exp_Tip") as UILabel;
		nameEditor = Find("Label_Name_Editor") as UILabel;
		vipEditor = Find("Label_Vip_Editor") as UILabel;
		btnNameEditor = Find("Button_NameEditor") as UIButton;
		btnVipEditor = Find("Button_VIPEditor") as UIButton;
		labelMusic = Find("Label_Music") as UILabel;
		labelSound = Find("Label_Sound") as UILabel;
		cdKeyTex = Find("Label_CDKey") as UILabel;
		labelName = Find("Label_EN_Name") as UILabel;
		btnEditorLabel = Find("Label_EN_Edtor") as UILabel;
		btnCancelLabel = Find("Label_EN_Cancel") as UILabel;
		labelText = Find("Label_Text") as UILabel;
		cdkCanelTex = Find("Label_CK_Cancel") as UILabel;
		cdkSureTex = Find("Label_CK_Commit") as UILabel;
		changeIconTitle = Find("Label_CI_Title") as UILabel;
		changeIconSureTex = Find("Label_CI_Sure") as UILabel;
		btnGrid = Find("Grid") as UIGrid;

		spriteIcon = Find("Sprite_Icon") as UISprite;
		idLabel = Find("Label_Id") as UILabel;
		nameLabel = Find("Label_Name") as UILabel;
		vipLabel = Find("Label_VIP") as UILabel;
		levelLabel = Find("Label_Level") as UILabel;
		powerLabel = Find("Label_Power") as UILabel;
		expPrecentLabel = Find("Label_ExpPercent") as UILabel;
		expSlider = Find("Progress Bar_Exp") as UISlider;

		btnClose = Find("Button_Back") as UIButton;
		spriteMusic = Find("Sprite_Music") as UISprite;
		// Plain sprites get a collider so the UIEventListener clicks wired below can reach them.
		NGUITools.AddWidgetCollider(spriteMusic.gameObject);
		spriteSound = Find("Sprite_Sound") as UISprite;
		NGUITools.AddWidgetCollider(spriteSound.gameObject);

		GameObject _nameEditor = Find("EditorName") as GameObject;
		editorNamePanel = _nameEditor.transform;
		editorNameInput = Find("Input_Name") as UIInput;
		btnEditorNameCommit = Find("Button_Editor") as UIButton;
		btnEditorNameCancel = Find("Button_Cancel") as UIButton;

		btnCdkey = Find("Button_Cdkey") as UIButton;
		GameObject _cdkey = Find("Cdkey") as GameObject;
		cdkey = _cdkey.transform;
		cdKeyInput = Find("Input_Cdkey") as UIInput;
		btnCommit = Find("Button_Commit_CK") as UIButton;
		btnCancel = Find("Button_Cancel_CK") as UIButton;

		GameObject _iconPanel = Find("ChangeIcon") as GameObject;
		changeIconPanel = _iconPanel.transform;

		// Same widget as spriteIcon; tapping the portrait opens the picker, as the switch button
		// does.
		spriteIconBtn = Find("Sprite_Icon") as UISprite;
		btnSwitchIcon = Find("Button_SwitchIcon") as UIButton;
		btnSure = Find("Button_Sure") as UIButton;
		grid = Find("Grid_CI") as UIGrid;
		item = Find("Item_CI") as GameObject;
		mask = Find("Sprite_BG1") as GameObject;

		switchIconLabel.text = LS.Str("playerinformation_switch_icon");
		labelVipTip.text = LS.Str("playerinformation_vip_level");
		labelPowerTex.text = LS.Str("playerinformation_score");
		labelIdTip.text = LS.Str("playerinformation_player_id");
		btnEditorLabel.text = LS.Str("playerinformation_alter");//"修改";
		labelExpTip.text = LS.Str("playerinformation_experience");
		labelTitle.text = LS.Str("playerinformation_title");
		btnCancelLabel.text = LS.Str("common_cancel");//"取消";
		labelName.text = LS.Str("playerinformation_nickname");//"昵称";
		cdkCanelTex.text = LS.Str("common_cancel");//"取消";
		labelSound.text = LS.Str("playerinformation_sound_effect");
		cdKeyTex.text = LS.Str("playerinformation_cd_key");
		nameEditor.text = LS.Str("playerinformation_rename");//"改名";
		cdkSureTex.text = LS.Str("common_ok");//"确定";
		labelMusic.text = LS.Str("playerinformation_music");
		labelText.text = LS.Str("playerinformation_input_cdkey");
		changeIconTitle.text = LS.Str("playerinformation_select_icon");
		vipEditor.text = LS.Str("playerinformation_upgrade");//"升级";
		changeIconSureTex.text = LS.Str("playerinformation_confirmation_problem");

		UIEventListener.Get(btnSure.gameObject).onClick += OnSureBtn;
		UIEventListener.Get(mask.gameObject).onClick += OnClosePlayerIcon;
		UIEventListener.Get(btnCdkey.gameObject).onClick += OnClickCdkeyBtn;
		UIEventListener.Get(btnClose.gameObject).onClick += OnClickCloseBtn;
		UIEventListener.Get(btnCommit.gameObject).onClick += OnClickCommitBtn;
		UIEventListener.Get(btnCancel.gameObject).onClick += OnClickCancelBtn;
		UIEventListener.Get(btnVipEditor.gameObject).onClick += OnClickVip;
		UIEventListener.Get(btnNameEditor.gameObject).onClick += OnClickName;
		UIEventListener.Get(spriteMusic.gameObject).onClick += OnClickMusic;
		UIEventListener.Get(spriteIconBtn.gameObject).onClick += ChangIconBtn;
		UIEventListener.Get(spriteSound.gameObject).onClick += OnClickSound;
		UIEventListener.Get(btnSwitchIcon.gameObject).onClick += ChangIconBtn;
		UIEventListener.Get(btnEditorNameCommit.gameObject).onClick += OnClickEditorNameCommitBtn;
		UIEventListener.Get(btnEditorNameCancel.gameObject).onClick += OnClickEditorNameCancelBtn;

		btnDynamicPref = Find("Button_Service") as UIButton;
			
		// userFunction and userText are parallel arrays: the key at index i names the SDK function
		// and the cloned button, and the text at i is its caption. Only entries 4 and 5 are
		// replaced by localized strings.
		var userFunction = new string[]{
										"bbs",
										"userCenter",
										"logout", 
										"switchAccount",
										"gm",
										"quit",
										"share"
		};
		var userText = new string[]{
										"游戏论坛",
										"用户中心",
										"退出登录",
										"切换账号",
										"联系客服",
										"退出游戏",
										"分享"
		};
		userText[4] = LS.Str("playerinformation_connection");//"联系客服";
		userText[5] = LS.Str("playerinformation_quit_game");
		// The service button is a hidden template that is cloned below for each open SDK function.
		btnDynamicPref.gameObject.SetActive(false);
		// The CDK button is moved into the grid with zero offset and unit scale so the grid lays
		// it out with the SDK buttons; OnUpdateCDK decides whether it shows.
		btnCdkey.transform.parent = btnGrid.transform;
		btnCdkey.transform.localPosition = Vector3.zero;
		btnCdkey.transform.localScale = Vector3.one;

		UILabel _lblMusicText = spriteMusic.transform.Find("Label").GetComponent<UILabel>();
		_lblMusicText.text = LS.Str("playerinformation_open");
		UILabel _lblSoundText = spriteSound.transform.Find("Label").GetComponent<UILabel>();
		_lblSoundText.text = LS.Str("playerinformation_open");

		// Example: if the SDK reports only logout and quit as open, two clones named logout and
		// quit appear, captioned from userText[2] and userText[5], and OnUserface later dispatches
		// on those names.
		for(int i = 0,size = userFunction.Length; i < size; i ++) {
			if(SingletonMono<SDKClass>.GetInstance().IsOpenUserInterface(userFunction[i])) {
				GameObject _newbtn = NGUITools.AddChild(btnGrid.gameObject,btnDynamicPref.gameObject);
				_newbtn.SetActive(true);
				_newbtn.transform.Find("Label").GetComponent<UILabel>().text = userText[i];
				_newbtn.name = userFunction[i];
				UIEventListener.Get(_newbtn).onClick += OnUserface;
			}
		}

		// Applied once now for the current flag, and again whenever UPDATE_CDK is broadcast;
		// Dispose removes this listener.
		OnUpdateCDK();
		Messenger.AddListener(PlayerEvent.UPDATE_CDK.ToString(), OnUpdateCDK);

		// Asks the grid to lay out its children on its next update, after the clones and the CDK
		// button have been added.
		btnGrid.repositionNow = true;

		// The controller is created only after all widgets are found, because it is handed this
		// panel; the toggle visuals are then drawn from the stored settings.
		controller = new PlayerInformationController(this);
		controller.UpdateInfo();

		ChangeSoundState();
		ChangeMusicState();
	}

	/// <summary>
	/// Undoes what Initialize set up: the base dialog, the CDK listener and the controller, which
	/// is set to null after its own cleanup.
	/// </summary>
	public void Dispose(bool gc = false) {
		base.Dispose();
		Messenger.RemoveListener(PlayerEvent.UPDATE_CDK.ToString(), OnUpdateCDK);
		controller.onDispose();
		controller = null;
	}

	private void OnUpdateCDK() {
		// Shows the CDK button only while the player's CDK flag is set, then re-lays out the grid
		// so the button row matches.
		NGUITools.SetActive(btnCdkey.gameObject, GlobalData.PlayerVo.CDK);
		btnGrid.repositionNow = true;
	}

	#endregion
	private void OnClose(GameObject go) {
		base.Close();
		Dispose();
	}

	//改名
	private void OnClickName(GameObject go) {
		AudioManager.Play(AudioEnum.Audio_Tips_Window);
		editorNamePanel.gameObject.SetActive(true);
		// Clears any text left over from the previous rename attempt.
		editorNameInput.value = string.Empty;
	}

	//vip
	private void OnClickVip(GameObject go) {
		AudioManager.Play(AudioEnum.Audio_Popup_Window);
		controller.OnClickVip();
	}

	//关闭
	private void OnClickCloseBtn(GameObject go) {
		base.Close();
		controller.OnClickCloseBtn();
		Dispose(false); // the panel's own: its listener and controller go
	}

	//昵称取消
	private void OnClickEditorNameCancelBtn(GameObject go) {
		editorNamePanel.gameObject.SetActive(false);
	}

	//打开更换头像界面
	private void ChangIconBtn(GameObject go) {
		changeIconPanel.gameObject.SetActive(true);
		UpdateIconInfo();
	}

	private void OnClosePlayerIcon(GameObject go) {
		changeIconPanel.gameObject.SetActive(false);
	}

	//cdk取消
	private void OnClickCancelBtn(GameObject go) {
		controller.OnClickCancelBtn();
	}

	//cdk确定
	private void OnClickCommitBtn(GameObject go) {
		controller.OnClickCommitBtn();
	}

	//打开cdk界面
	private void OnClickCdkeyBtn(GameObject go) {
		controller.OnClickCdkeyBtn();
	}

	//开启音效
	private void OnClickSound(GameObject go) {
		AudioManager.Play(AudioEnum.Audio_Button_Click);
		controller.OnClickSound();
		// The controller call comes first, so ChangeSoundState reads the setting as it stands
		// after the click.
		ChangeSoundState();
	}

	/// <summary>
	/// Draws the toggle from GlobalData.SettingVo.IsOpenSound: on puts the open label at x -55 over
	/// a white background with the -b sprite, and off puts the close label at x 55 over a black
	/// background. ChangeMusicState does the same for the music switch.
	/// </summary>
	private void ChangeSoundState() {
		if(GlobalData.SettingVo.IsOpenSound) {
			UILabel _lblText = spriteSound.transform.Find("Label").GetComponent<UILabel>();
			_lblText.text = LS.Str("playerinformation_open");
			_lblText.transform.localPosition = new Vector3(-55,0,0);
			UISprite _background = spriteSound.transform.Find("Label/Background").GetComponent<UISprite>();
			_background.color = Color.white;
			spriteSound.spriteName = "BG-gerenshezhi-b";
		} else {
			UILabel _lblText = spriteSound.transform.Find("Label").GetComponent<UILabel>();
			_lblText.text = LS.Str("playerinformation_close");
			_lblText.transform.localPosition = new Vector3(55,0,0);

			UISprite _background = spriteSound.transform.Find("Label/Background").GetComponent<UISprite>();
			_background.color = Color.black;
			spriteSound.spriteName = "BG-gerenshezhi";
		}
	}

	//开启背景音乐
	private void OnClickMusic(GameObject go) {
		AudioManager.Play(AudioEnum.Audio_Button_Click);
		controller.OnClickMusic();
		ChangeMusicState();
	}

	private void ChangeMusicState() {
		if(GlobalData.SettingVo.IsOpenMusic) {
			UILabel _lblText = spriteMusic.transform.Find("Label").GetComponent<UILabel>();
			_lblText.text = LS.Str("playerinformation_open");
			_lblText.transform.localPosition = new Vector3(-55,0,0);
			UISprite _background = spriteMusic.transform.Find("Label/Background").GetComponent<UISprite>();
			_background.color = Color.white;
			spriteMusic.spriteName = "BG-gerenshezhi-b";
		} else {
			UILabel _lblText = spriteMusic.transform.Find("Label").GetComponent<UILabel>();
			_lblText.text = LS.Str("playerinformation_close");
			_lblText.transform.localPosition = new Vector3(55,0,0);

			UISprite _background = spriteMusic.transform.Find("Label/Background").GetComponent<UISprite>();
			_background.color = Color.black;
			spriteMusic.spriteName = "BG-gerenshezhi";
		}
	}

	//确认改名
	private void OnClickEditorNameCommitBtn(GameObject go) {
		// With fewer than 30 diamonds the rename is not forwarded; a two-button alert is shown
		// instead, and its confirm callback broadcasts OPEN_RESOURCE_TIP. Example: 29 diamonds
		// opens the alert, while 30 reaches the controller.
		if(GlobalData.PlayerVo.diamond < 30) {
			AudioManager.Play(AudioEnum.Audio_Tips_Window);
			ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("file_cs_PlayerInformationModule_0"), () => {
				AudioManager.Play(AudioEnum.Audio_First_Window);
				Messenger.Broadcast(ResourceTipEvent.OPEN_RESOURCE_TIP.ToString());
			});
		} else {
			controller.OnClickEditorNameCommitBtn();
		}
	}

	private void OnButtonService(GameObject go) {
		SingletonMono<SDKClass>.GetInstance().GM();
	}

	private void OnUserface(GameObject go) {
		// Dispatches on the clone's name set in Initialize; a name that matches no case does
		// nothing.
		switch(go.name) {
			case "bbs":
				SingletonMono<SDKClass>.GetInstance().BBS();
			break;
			case "logout":
				SingletonMono<SDKClass>.GetInstance().Logout();
			break;
			case "switchAccount":
				SingletonMono<SDKClass>.GetInstance().SwitchAccount();
			break;
			case "userCenter":
				SingletonMono<SDKClass>.GetInstance().UserCenter();
			break;
			case "gm":
				SingletonMono<SDKClass>.GetInstance().GM();
			break;
			case "quit":
				SingletonMono<SDKClass>.GetInstance().Exit();
			break;
			case "share":
				SingletonMono<SDKClass>.GetInstance().Share();
			break;
		}
	}

	/// <summary>
	///确认更换头像
	/// </summary>
	private void OnSureBtn(GameObject go) {
		// Sends the update request only when a portrait passed the checks in SelectIcon; the
		// picker is closed in both cases.
		if(iconId != 0) {
			PlayerModel.Instance.CG_PLAYER_UPDATE_ICON(iconId);
			changeIconPanel.gameObject.SetActive(false);
		} else {
			changeIconPanel.gameObject.SetActive(false);
		}
	}

	#region 更换头像
	/// <summary>
	/// The first call builds one entry per row of the player_icon table and applies the level and
	/// VIP unlock tint before SetData. Later calls only reapply the tint to the existing entries,
	/// so a rise in level or VIP since the last opening shows up. The grid is repositioned in both
	/// cases.
	/// </summary>
	private void  UpdateIconInfo() {
		if(listPlayerIcon.Count == 0) {
			var data = DATA.GetItemsByFilename("player_icon") as Dictionary<int, object>;
			var etor = data.GetEnumerator();
			while(etor.MoveNext()) {
				Player_iconData _data = etor.Current.Value as Player_iconData;
				// Each entry is named by its table id; SelectIcon parses that name back into
				// iconId.
				item = NGUITools.AddChild(grid.gameObject, item);
				item.name = _data.id.ToString();
				item.SetActive(true);
				playerIconItem playericon = NGUITools.AddMissingComponent<playerIconItem>(item);
				// LevelOpen is skipped below level 10 and VipOpen below VIP 1, which leaves those
				// entries with the dark tint set in playerIconItem.Awake.
				if(GlobalData.PlayerVo.Level >= 10) {
					playericon.LevelOpen(new PlayerIconVO().ParseXML(_data), GlobalData.PlayerVo.Level);
				}

				if(GlobalData.VipMng.CurrentVipLevel >= 1) {
					playericon.VipOpen(new PlayerIconVO().ParseXML(_data), GlobalData.VipMng.CurrentVipLevel);
				}
				playericon.SetData(new PlayerIconVO().ParseXML(_data));
				listIcon.Add(item);
				// Incremented before the insert, so keys run 1, 2, 3 and do not collide.
				index++;
				listPlayerIcon.Add(index, playericon);
				listIcon.Add(item);
				// Assigned with = rather than +=, so SelectIcon is the only click handler on the
				// entry.
				UIEventListener.Get(playericon.gameObject).onClick = SelectIcon;
			}
		} else {
			var etory = listPlayerIcon.GetEnumerator();
			while(etory.MoveNext()) {
				var _item = etory.Current.Value;
				if(GlobalData.PlayerVo.Level >= 10) {
					_item.LevelOpen(_item.item, GlobalData.PlayerVo.Level);
				}

				if(GlobalData.VipMng.CurrentVipLevel >= 1) {
					_item.VipOpen(_item.item, GlobalData.VipMng.CurrentVipLevel);
				}
			}
		}
		grid.Reposition();
	}

	/// <summary>
	/// 选择头像
	/// </summary>
	private void SelectIcon(GameObject go) {
		var _item = go.GetComponent<playerIconItem>();
		int lv = GlobalData.PlayerVo.Level;
		int viplv = GlobalData.VipMng.CurrentVipLevel;
		// Clears every mark, then checks the lock of the tapped entry: type 2 needs a player level
		// of at least Data, and type 3 needs a VIP level of at least Data. Example: at level 25, a
		// type 2 entry with Data 30 shows the error tooltip and leaves iconId unchanged; an entry
		// that passes stores its id and shows its mark.
		var etory = listPlayerIcon.GetEnumerator();
		while(etory.MoveNext()) {
			var idata = etory.Current;
			idata.Value.mark.gameObject.SetActive(false);
			if(go == idata.Value.gameObject && _item.item != null) {
				
				if(_item.item.Type == 2 && lv < _item.item.Data) {
					ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_PlayerInformationModule_1"));
				} else if(_item.item.Type == 3 && viplv < _item.item.Data) {
					ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_PlayerInformationModule_1"));
				} else {
					iconId = int.Parse(go.name);
					idata.Value.mark.gameObject.SetActive(true);
				}
			}
		}
	}
	#endregion
}

/*
 * Drives the player information panel: fills its labels from global player data, reacts to icon,
 * name and fight-power updates, and handles the rename, CD key, sound, music and VIP buttons. The
 * constructor registers three message listeners and onDispose removes the same three, so each
 * controller should be disposed once before it is dropped. Renaming is a round trip: EditorName
 * validates the input and sends a request, and EditorNameCallback later copies the same input text
 * into the login role, the name label and the player data.
 */
using Civil.Data.Scene;
using Civil.Data.Login;
using Assets.Scripts.Game.Util;
using UnityEngine;



public class PlayerInformationController
{
		#region 属性
		#region 变量
		private bool isOpenMusic;
		private bool isOpenSound;
		private PlayerInformationPanel playerInformationPanel;

		#endregion
		#endregion

		#region 方法
		#region 构造
		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="mModule"></param>
		public PlayerInformationController(PlayerInformationPanel mModule)
		{
				playerInformationPanel = mModule;
				// the switches start from the player's settings
				isOpenSound = GlobalData.SettingVo.IsOpenSound;
				isOpenMusic = GlobalData.SettingVo.IsOpenMusic;
				AddEventListener();
		}

		#endregion

		#region 功能
		/// <summary>
		/// 添加事件监听
		/// </summary>
		private void AddEventListener()
		{
				Messenger.AddListener(PlayerInformationEvent.UpdateIcon.ToString(), UpdateIcon);
				Messenger.AddListener(PlayerInformationEvent.EditorNameCallback.ToString(), EditorNameCallback);
				// Listens for the protocol message with id 20010140, which is handled by
				// onFightingValueChange.
				Messenger.AddListenerProtocol(20010140.ToString(), onFightingValueChange);
		}

		/// <summary>
		/// 移除事件监听
		/// </summary>
		public void onDispose()
		{
				Messenger.RemoveListener(PlayerInformationEvent.UpdateIcon.ToString(), UpdateIcon);
				Messenger.RemoveListener(PlayerInformationEvent.EditorNameCallback.ToString(), EditorNameCallback);
				Messenger.RemoveListenerProtocol(20010140.ToString(), onFightingValueChange);
		}

		/// <summary>
		/// EditorNameCallback
		/// </summary>
		private void EditorNameCallback()
		{

				// The login role is updated only when both the login data and its role exist; the
				// label and the player data are updated either way.
				if (GlobalData.LogingameVo != null && GlobalData.LogingameVo.Role != null)
				{
						LoginGameVO.PlayerRole role = GlobalData.LogingameVo.Role;
						// The callback reads the input field rather than any returned name, so the
						// field must still hold the submitted text when it runs.
						role.playerName = playerInformationPanel.editorNameInput.value;
				}
				playerInformationPanel.nameLabel.text = playerInformationPanel.editorNameInput.value;

				PlayerVO vo = GlobalData.PlayerVo;
				((ScenePlayerVO)vo).playerName = playerInformationPanel.editorNameInput.value;
				Messenger.Broadcast(PlayerInformationEvent.UpdateName.ToString());
		}

		/// <summary>
		/// 战力变化时会回调
		/// </summary>
		/// <param name="val"></param>
		private void onFightingValueChange(object val)
		{
				// The argument is ignored and power always comes from PlayerVo.Sword, which is why
				// UpdateInfo can call this with null.
				this.playerInformationPanel.powerLabel.text = GlobalData.PlayerVo.Sword.ToString();
		}

		/// <summary>
		/// Shows the player's id, name, level, VIP level, experience, icon and power on the panel.
		/// </summary>
		public void UpdateInfo()
		{
				PlayerVO vo = GlobalData.PlayerVo;
				playerInformationPanel.idLabel.text = vo.playerId.ToString();
				playerInformationPanel.nameLabel.text = ((ScenePlayerVO)vo).playerName;
				playerInformationPanel.levelLabel.text = vo.Level.ToString();
				playerInformationPanel.vipLabel.text = GlobalData.VipMng.CurrentVipLevel.ToString();
				playerInformationPanel.expPrecentLabel.text = vo.Experience + "/" + vo.UpgradeExp;
				// A zero UpgradeExp gives an empty bar instead of dividing by zero. For example,
				// 30 of 120 fills the bar to 0.25.
				playerInformationPanel.expSlider.value = vo.UpgradeExp > 0 ? (float)vo.Experience / vo.UpgradeExp : 0;
				UpdateIcon();
				onFightingValueChange(null);
		}

		/// <summary>
		/// 点击vip
		/// </summary>
		public void OnClickVip()
		{

				WindowStack.Instance.OpenWindow(WindowResId.VipPanel);
		}

		/// <summary>
		/// 更新图标
		/// </summary>
		private void UpdateIcon()
		{
				playerInformationPanel.spriteIcon.spriteName = Util.Instance.GetPlayerIcon(((ScenePlayerVO)GlobalData.PlayerVo).playerIconId);
		}

		/// <summary>
		/// editor name commit button on click
		/// </summary>
		public void OnClickEditorNameCommitBtn()
		{
				EditorName();
		}

		/// <summary>
		/// cancel button on click
		/// </summary>
		public void OnClickCancelBtn()
		{
				playerInformationPanel.cdKeyInput.value = string.Empty;
				playerInformationPanel.cdkey.gameObject.SetActive(false);
		}

		/// <summary>
		///commit button on click
		/// </summary>
		public void OnClickCommitBtn()
		{
				// An empty key sends nothing and leaves the key panel open.
				if (!string.IsNullOrEmpty(playerInformationPanel.cdKeyInput.value))
				{
						SettingModel.Instance.CG_CDKEY(playerInformationPanel.cdKeyInput.value);
						playerInformationPanel.cdkey.gameObject.SetActive(false);
				}
		}

		/// <summary>
		///cdkey button on click
		/// </summary>
		public void OnClickCdkeyBtn()
		{
				playerInformationPanel.cdKeyInput.value = string.Empty;
				playerInformationPanel.cdkey.gameObject.SetActive(true);
		}

		/// <summary>
		/// return to login
		/// </summary>
		private void OnClickReturnLogin()
		{
				// Clears the request flag, loads the Login scene, then broadcasts the game reset
				// event.
				PlayerModel.Instance.isRequest = false;
				Application.LoadLevel("Login");
				Messenger.Broadcast(GameEvent.GameReset.ToString());
		}

		/// <summary>
		/// 音效按钮点击
		/// </summary>
		public void OnClickSound()
		{
				// The flag starts from SettingVo (read when the controller is made), so a click turns
				// the stored setting over.
				isOpenSound = !isOpenSound;
				GlobalData.SettingVo.IsOpenSound = isOpenSound;
				GlobalData.SettingVo.ControlMusicSound();
		}

		/// <summary>
		///音乐按钮点击
		/// </summary>
		public void OnClickMusic()
		{
				// Same toggle as sound, starting from the music setting read in the constructor.
				isOpenMusic = !isOpenMusic;
				GlobalData.SettingVo.IsOpenMusic = isOpenMusic;
				GlobalData.SettingVo.ControlMusicSound();
		}

		/// <summary>
		/// 设置面板关闭
		/// </summary>
		public void OnClickCloseBtn()
		{
				// Sends the combined sound and music setting value through SettingModel when the
				// panel closes.
				SettingModel.Instance.CG_SETTING_OPTION(GlobalData.SettingVo.CombineSetting());
		}
	 

		private void EditorName()
		{
				if (!string.IsNullOrEmpty(playerInformationPanel.editorNameInput.value))
				{

						string content = playerInformationPanel.editorNameInput.value;
						// Length is measured with GetStringLength rather than content.Length, and
						// names longer than 12 by that measure are rejected.
						int len = Util.Instance.GetStringLength(content);

						// Checks run in order: empty input, then sensitive words, then length.
						// Only input that passes all three is sent as a rename request.
						if (GameTool.HasSensitiveWord(content))
						{
								ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_PlayerInformationController_0"));
						}
						else if (len > 12)
						{
								ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_PlayerInformationController_1"));
						}
						else
						{
								PlayerModel.Instance.CG_PLAYER_UPDATE_NAME(playerInformationPanel.editorNameInput.value);
						}

				}
				else
				{
						ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_PlayerInformationController_2"));
				}

				// The name editor closes on every path, including after an error tooltip.
				playerInformationPanel.editorNamePanel.gameObject.SetActive(false);

		}

		#endregion
		#endregion
}

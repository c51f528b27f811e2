/*
 * Drives the gang war screen's overlay: score labels, a chat preview fed by world chat messages,
 * zoom buttons, store and help buttons, and a close button. Init looks up the children once, wires
 * each click and hides everything under ExceptClose, so only the close button shows until ShowAll
 * is called. Most buttons forward to the GangWar given through SetGangWar, so that must be set
 * before they are clicked.
 */
using UnityEngine;

public class GangWarMain : MonoBehaviour {
	bool init ;
	protected UILabel Label_MyScore ;
	protected UILabel Label_Score ;
	protected UISprite BtnSprite_btn_zhujiemian_liaotian ;
	protected UISprite BtnSprite_Fangda ;
	protected UISprite BtnSprite_Suoxiao ;
	protected UISprite BtnSprite_Jiangbei ;
	protected UISprite BtnSprite_Help ;
	protected UISprite BtnSprite_bth_guanbi ;
	protected Transform exceptCloseBtn ;
	protected UITextList textList ;
	GangWar gangWar ;

	GameObject _helpPanel;
	/// <summary>
	/// The prefab is loaded from Resources and added as a child of this object only on first
	/// access; later reads return the same instance.
	/// </summary>
	GameObject helpPanel {
		get {
			if (_helpPanel == null) {
				GameObject go = (GameObject)Resources.Load ("Prefabs/Gang/GangHelpPanel");
				_helpPanel = NGUITools.AddChild (gameObject, go);
			}
			return _helpPanel;
		}
	}

	protected void Init() {
		if(init){
			return ;
		}
		init = true;

		exceptCloseBtn = transform.Find("ExceptClose");

		BtnSprite_bth_guanbi = transform.Find ("TopRight/BtnSprite_bth-guanbi").GetComponent<UISprite> ();
		Label_Score = exceptCloseBtn.Find("TopLeft/spriteBg/Label_Gonghuijifen").GetComponent<UILabel>();
		Label_MyScore = exceptCloseBtn.Find("TopLeft/spriteBg/Label_Wodejifen").GetComponent<UILabel>();
		BtnSprite_btn_zhujiemian_liaotian = exceptCloseBtn.Find("BottomLeft/spriteBg/BtnSprite_btn-zhujiemian_liaotian").GetComponent<UISprite>();
		textList = exceptCloseBtn.Find("BottomLeft/Chat").GetComponent<UITextList>();
		BtnSprite_Fangda = exceptCloseBtn.Find("BottomRight/BtnSprite_Fangda").GetComponent<UISprite>();
		BtnSprite_Suoxiao = exceptCloseBtn.Find("BottomRight/BtnSprite_Suoxiao").GetComponent<UISprite>();
		BtnSprite_Jiangbei = exceptCloseBtn.Find("BottomRight/BtnSprite_Jiangbei").GetComponent<UISprite>();
		BtnSprite_Help = exceptCloseBtn.Find("BottomRight/BtnSprite_Help").GetComponent<UISprite>();

		UIEventListener.Get(BtnSprite_bth_guanbi.gameObject).onClick = OnBtnSprite_bth_guanbiClick;
		UIEventListener.Get(BtnSprite_btn_zhujiemian_liaotian.gameObject).onClick = OnBtnSprite_btn_zhujiemian_liaotianClick;
		UIEventListener.Get(BtnSprite_Fangda.gameObject).onClick = OnBtnSprite_FangdaClick;
		UIEventListener.Get(BtnSprite_Suoxiao.gameObject).onClick = OnBtnSprite_SuoxiaoClick;
		UIEventListener.Get(BtnSprite_Jiangbei.gameObject).onClick = OnBtnSprite_JiangbeiClick;
		UIEventListener.Get(BtnSprite_Help.gameObject).onClick = OnBtnSprite_HelpClick;
		// Clicking the chat preview opens the chat window, just as the chat button does.
		UIEventListener.Get(textList.gameObject).onClick = OnBtnSprite_btn_zhujiemian_liaotianClick;

		exceptCloseBtn.gameObject.SetActive(false);
	}

	void GC_GANG_WAR_GET_POINT_PROGRESS (object obj)
	{
		C2062_GC_GANG_WAR_GET_POINT_PROGRESS data = (C2062_GC_GANG_WAR_GET_POINT_PROGRESS)obj;

		if (data.status != 0) {
			ApplicationGlobal.tooltip.TooltipErrorMessage (ErrorInfo.GetInfo (data.status));
			return ;
		}
	}

	void Awake () {
		Init ();
		// Each new world chat line is appended to the preview. The matching removal in OnDestroy
		// keeps the listener from outliving this object.
		Messenger.AddListener<string> ("chat_new_world_msg", OnShowMsg);
	}

	void OnDestroy () {
		Messenger.RemoveListener<string> ("chat_new_world_msg", OnShowMsg);
	}

	void OnShowMsg (string str) {
		textList.Add (str);
	}

	public void ShowAll ()
	{
		Init ();
		exceptCloseBtn.gameObject.SetActive(true);
		exceptCloseBtn.gameObject.SetActive(true);
	}

	public void SetScore (int score ,int myScore = 0)
	{
		Init ();
		// Both labels go through localized format strings, and myScore is 0 when only the gang
		// score is passed.
		Label_Score.text = LS.StrFormat ("gang_war_ZongJiFen", score);
		Label_MyScore.text = LS.StrFormat ("gang_war_WoDeJiFen", myScore);
	}

	public void SetGangWar (GangWar gangWar)
	{
		this.gangWar = gangWar;
	}

	void OnBtnSprite_bth_guanbiClick (GameObject obj)
	{
		gangWar.CloseButtonClick ();
	}

	void OnBtnSprite_btn_zhujiemian_liaotianClick (GameObject obj)
	{
		OpenGang ();
	}

	void OpenGang ()
	{
		AudioManager.Play (AudioEnum.Audio_Popup_Window);
		// The chat window gets the GangWarPanel window found on the window stack as its argument,
		// not the gangWar field.
		GangWar gangWar = WindowStack.Instance.GetWindow (WindowResId.GangWarPanel) as GangWar;
		WindowStack.Instance.OpenWindow (WindowResId.ChatPanel, gangWar);
	}

	void OnBtnSprite_FangdaClick (GameObject obj)
	{
		gangWar.FangDa ();
	}

	void OnBtnSprite_SuoxiaoClick (GameObject obj)
	{
		gangWar.Suoxiao ();
	}

	void OnBtnSprite_JiangbeiClick (GameObject obj)
	{
		// Opens the gang war store window and passes it the current GangWar.
		WindowStack.Instance.OpenWindow (WindowResId.GangWarStorePanel, gangWar);
	}

	void OnBtnSprite_HelpClick (GameObject obj)
	{
		// The opened window is cast to GangHelpPanel before GangWarHelpSet is called on it.
		GangHelpPanel panel = WindowStack.Instance.OpenWindow (WindowResId.GangHelpPanel, gangWar) as GangHelpPanel;
		panel.GangWarHelpSet ();
	}
}

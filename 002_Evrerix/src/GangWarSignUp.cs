/*
 * The gang-war sign-up dialog. Its caller supplies the signed-up and sign-up-ended flags through
 * SetState, and those flags set the labels, the button sprite and whether the Info button is
 * visible. Clicking sign-up checks the gang's total contribution against a fixed threshold before
 * sending the apply request. The reply, received through a protocol listener, switches the dialog
 * to its signed-up texts. The Help and Info buttons open child windows, but only if the gang panel
 * window is open.
 */
using UnityEngine;


public class GangWarSignUp : DomamolDialogBase
{
	/// <summary>
	/// The minimum gang TotalContribute needed to apply. It is also the number shown on Label_10000
	/// before sign-up.
	/// </summary>
	const int needgongxiandu = 10000;
	UISprite BtnSprite_bth_guanbi;
	UISprite BtnSprite_SignUp;
	UISprite BtnSprite_Help;
	UISprite BtnSprite_Info;
	UILabel LocalLabel_GHZ;
	UILabel Label_BMGHZ;
	UILabel Label_10000;
	UILabel Label_JDTSSM;

	protected override void Initialize ()
	{
		BtnSprite_bth_guanbi = transform.Find("BtnSprite_bth-guanbi").GetComponent<UISprite>() ; 
		BtnSprite_SignUp = transform.Find("BtnSprite_SignUp").GetComponent<UISprite>() ; 
		BtnSprite_Help = transform.Find("BtnSprite_Help").GetComponent<UISprite>() ; 
		BtnSprite_Info = transform.Find("BtnSprite_Info").GetComponent<UISprite>() ; 
		LocalLabel_GHZ = transform.Find("LocalLabel_GHZ").GetComponent<UILabel>() ; 
		Label_BMGHZ = transform.Find("Label_BMGHZ").GetComponent<UILabel>() ; 
		Label_10000 = transform.Find("Label_10000").GetComponent<UILabel>() ; 
		Label_JDTSSM = transform.Find("Label_JDTSSM").GetComponent<UILabel>() ; 

		LocalLabel_GHZ.text = LS.Str("gang_gonghuizhan");

		UIEventListener.Get(BtnSprite_bth_guanbi.gameObject).onClick = OnBtnSprite_bth_guanbiClick; 
		UIEventListener.Get(BtnSprite_SignUp.gameObject).onClick = OnBtnSprite_SignUpClick; 
		UIEventListener.Get(BtnSprite_Help.gameObject).onClick = OnBtnSprite_HelpClick; 
		UIEventListener.Get(BtnSprite_Info.gameObject).onClick = OnBtnSprite_InfoClick; 


		Messenger.AddListenerProtocol(20621002.ToString(), GC_APPLY_GANG_WAR);
	}

	protected override void Dispose ()
	{
		Messenger.RemoveListenerProtocol(20621002.ToString(), GC_APPLY_GANG_WAR);
	}

	bool isSign = false;
	/// <summary>
	/// Callers should call this after Initialize, because it writes to the cached widgets. isSign
	/// is kept so that the Info button can refuse players who are not signed up.
	/// </summary>
	public void SetState(bool isSign,bool baomingJieShu){
		this.isSign = isSign;
		if(!isSign){
			Label_10000.gameObject.SetActive(true);
			Label_10000.text = needgongxiandu.ToString();
			Label_BMGHZ.text = LS.Str("gang_war_BMGHZ");
			BtnSprite_SignUp.spriteName = "bth-a";
			Label_JDTSSM.text = LS.Str("gang_war_BMTS1");
		}else{
			Label_BMGHZ.text = LS.Str("gang_war_YBM");
			BtnSprite_SignUp.spriteName = "bth-b";
			Label_10000.gameObject.SetActive(false);
			Label_JDTSSM.text = LS.Str("gang_war_BMTS2");
		}
		// The Info button is visible only when baomingJieShu is true.
		if (baomingJieShu) {
			BtnSprite_Info.gameObject.SetActive (true);
		} else {
			BtnSprite_Info.gameObject.SetActive (false);
		}

	}

	void OnBtnSprite_bth_guanbiClick(GameObject obj)
	{
		Close();
	}
	
	void OnBtnSprite_SignUpClick(GameObject obj)
	{
		// The gang's total contribution must be at least 10000. A total of 9999 shows the shortage
		// tooltip without sending anything, while 10000 sends the apply request.
		int gongxian = GlobalData.GangDataMng.GetGangInfo().TotalContribute;

		if(gongxian >= needgongxiandu){
			CG_APPLY_GANG_WAR();
		}else{
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("gang_gonghuibibuzu"));
		}
	}

	void OnBtnSprite_HelpClick(GameObject obj)
	{
		// The help window is opened only as a child of an existing GangPanel window. If none is
		// found, the click does nothing.
		GangPanel tmpPanel = (WindowStack.Instance.GetWindow(WindowResId.GangPanel) as GangPanel);
		if (tmpPanel != null) {
			GangHelpPanel gangHelpPanel = WindowStack.Instance.OpenWindow(WindowResId.GangHelpPanel, tmpPanel, false) as GangHelpPanel;
			gangHelpPanel.GangWarHelpSet();
		}
	}

	void OnBtnSprite_InfoClick(GameObject obj)
	{
		// Players who are not signed up get a tooltip, and the info window is not opened.
		if (!isSign)
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("gang_war_NiMeiBaoMingCanJia"));
			return;
		}
		
		var gangpanel = WindowStack.Instance.GetWindow(WindowResId.GangPanel) as GangPanel;
		
		if (gangpanel != null)
		{
			WindowStack.Instance.OpenWindow(WindowResId.GangWarInfoPanel, gangpanel, false) ;
		}
	}

	GangWar gangWar;
	public void SetGangWar(GangWar gangWar){
		this.gangWar = gangWar;
	}

	/// <summary>
	/// CG_APPLY_GANG_WAR
	/// </summary>
	public void CG_APPLY_GANG_WAR(){
		// The request carries no fields. Its outcome comes back through GC_APPLY_GANG_WAR, which
		// is registered in Initialize.
		C2062_CG_APPLY_GANG_WAR_1001 cs = new C2062_CG_APPLY_GANG_WAR_1001 ();
		NetService.Send(cs);
	}

	
	void GC_APPLY_GANG_WAR(object obj){
		C2062_GC_APPLY_GANG_WAR cs =(C2062_GC_APPLY_GANG_WAR)obj;
		// On success, the dialog is redrawn with the signed-up texts and sprite, and the cost
		// label and Info button are hidden. Any other status shows the server error text.
		if (cs.status == 0) {
			Label_BMGHZ.text = LS.Str("gang_war_YBM");
			BtnSprite_SignUp.spriteName = "bth-b";
			Label_JDTSSM.text = LS.Str("gang_war_BMTS2");
			Label_10000.gameObject.SetActive(false);
			BtnSprite_Info.gameObject.SetActive (false);
		} else {
			ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(cs.status));
		}
	}
}

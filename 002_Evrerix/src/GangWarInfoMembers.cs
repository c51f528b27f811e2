/*
 * Fills one gang entry in a gang war list with the gang's name, level, leader and icon, and lays
 * out its two halves. With isMine set, both Left and Right show and Right sits at the origin.
 * Otherwise Left is hidden and Right shifts 110 units left to take its place. Child references are
 * looked up once, on the first Refresh or SetData.
 */
using UnityEngine;
using Civil.Data.Scene ;

public class GangWarInfoMembers : BaseItem {
	bool init ;
	protected UILabel Label_GHMZ ;
	protected UILabel Label_LV ;
	protected UILabel Label_HZ ;
	UILabel myLabel ;
	UILabel labelLoc ;
	GameObject left ;
	GameObject right ;
	UISprite iconSprite ;
	bool isMine ;

	void Awake ()
	{
		Refresh ();
	}

	public void SetIsMine (bool isMine)
	{
		this.isMine = isMine;
		Refresh ();
	}

	void Refresh ()
	{
		Init ();
		if (isMine) {
			left.SetActive (true);
			right.SetActive (true);
			right.transform.localPosition = Vector3.zero;
		} else {
			left.SetActive (false);
			right.SetActive (true);
			right.transform.localPosition = new Vector3 (-110, 0, 0);
		}
	}

	/// <summary>
	/// Every list-driven fill resets the entry to the not-mine layout. Data that isn't a
	/// listGangWarApply leaves the labels as they were.
	/// </summary>
	public override void SetData (object data)
	{
		base.SetData (data);
		SetIsMine (false);

		listGangWarApply member = data as listGangWarApply;
		if (member == null) {
			return ;
		}
		SetData (member.gangName, member.gangLevel, member.leaderName, member.iconId);
	}

	public void SetData (string gangName, int level ,string leaderName, int gangID , string loc = "") {
		Init ();
		Label_GHMZ.text = gangName;
		Label_HZ.text = leaderName;
		Label_LV.text = LS.Str("tongyidengjixianshi") + level;
		iconSprite.gameObject.SetActive(true);
		// The sprite name is built from the iconId passed in as gangID; for example, 7 gives
		// gonghui-7.
		iconSprite.spriteName = "gonghui-" + gangID;

		labelLoc.text = loc;
	}

	protected void Init() {
		if(init){
			return ;
		}
		init = true;

		left = transform.Find("Left").gameObject;
		right = transform.Find("Right").gameObject;
		Label_GHMZ = transform.Find("Right/Label_NameDown").GetComponent<UILabel>();
		Label_LV = transform.Find("Right/Label_LV").GetComponent<UILabel>();
		Label_HZ = transform.Find("Right/Label_NameUp").GetComponent<UILabel>();
		iconSprite = transform.Find("Right/Sprite_GangIcon").GetComponent<UISprite>();
		myLabel = transform.Find("Left/Label_GangScoreOrMine").GetComponent<UILabel>();
		myLabel.text = LS.Str("gang_war_GongHuiPaiMing");
		labelLoc = transform.Find("Left/Label_Loc").GetComponent<UILabel>();
	}
}

/*
 * Shows the arena entry dialog. On show it asks the model for arena data, and the INFO_UPDATE
 * message then rebuilds the reward display and the challenge-count state. The enter button works
 * only when no cooldown remains and challenges are left; a running cooldown disables it, shows a
 * countdown and re-enables it when the clock ends. Entering sets the global battle type and a
 * start-fight callback before opening the lineup window.
 */
using UnityEngine;
using System.Collections;

public class ColosseumPanel : JallavanDialogBase {

	private int userTimes;
	private int freeTimes;
	private int leftTimes;

	/// <summary>
	/// True only while entry is allowed: it is set in the free-times branch and when the countdown
	/// finishes, and false during cooldown or when times are used up. OnBattle needs it true.
	/// </summary>
	private bool isCdTime = false;

	private UIButton buttonClose;
	private UIButton spriteEnter;
	private GameObject itemObject;
	/// <summary>
	/// 奖励父节点
	/// </summary>
	private GameObject rewardParent;
	private UILabel labelTimes;
	/// <summary>
	/// cd
	/// </summary>
	private Clock clockCdTime;

	protected override void Initialize()
	{
		base.Initialize();
		spriteEnter = Find("btnEnter") as UIButton;
		buttonClose = Find("btnClose") as UIButton;
		rewardParent = (Find("Reward")) as GameObject;
		labelTimes = (Find("lblTimes")) as UILabel;

		UILabel lblTip = (Find("lblTip")) as UILabel;
		lblTip.text = LS.Str("colosseum_tips");
		UILabel lblPrompt0 = (Find("lblPrompt0")) as UILabel;
		lblPrompt0.text = LS.Str("colosseum_tips_1");
		UILabel lblTitle = (Find("lblTitle")) as UILabel;
		lblTitle.text = LS.Str("colosseum_title");
		UILabel lblPrompt1 = (Find("lblPrompt1")) as UILabel;
		lblPrompt1.text = LS.Str("colosseum_tips_2");
		UILabel lblPrompt2 = (Find("lblPrompt2")) as UILabel;
		lblPrompt2.text = LS.Str("colosseum_tips_3");
		UILabel lblPrompt3 = (Find("lblPrompt3")) as UILabel;
		lblPrompt3.text = LS.Str("colosseum_tips_4");
		UILabel lblHint = (Find("lblHint")) as UILabel;
		lblHint.text = LS.Str("colosseum_hint");

		// The clock lives on the enter button's object; AddMissingComponent returns an existing
		// clock instead of adding a second one.
		clockCdTime = NGUITools.AddMissingComponent<Clock>(spriteEnter.gameObject);

		UIEventListener.Get(spriteEnter.gameObject).onClick += OnBattle;
		UIEventListener.Get(buttonClose.gameObject).onClick += OnClickClose;
		// Paired with the removal in Dispose so a closed panel no longer reacts to arena updates.
		Messenger.AddListener(ColosseumEvent.INFO_UPDATE.ToString(), UpdateInfo);
	}
	
	protected override void Dispose()
	{
		base.Dispose();
		Messenger.RemoveListener(ColosseumEvent.INFO_UPDATE.ToString(), UpdateInfo);
	}

	protected override void Show()
	{
		base.Show();
		ColosseumModel.Instance.CG_COLOSSEUM_SYSTEM();
	}

	/// <summary>
	/// 更新信息
	/// </summary>
	private void UpdateInfo()
	{
		StartCoroutine(ShowRewards());
	}

	private IEnumerator ShowRewards()
	{
		int outPutId = GlobalData.ColosseumManager.OutPutId;
		// The previous reward object is destroyed before a new one is created, so repeated updates
		// do not pile up reward icons under rewardParent.
		if (itemObject != null)
			GameObjectUtility.DestoryGameObject(itemObject, false);
		itemObject = OutputManager.Instance.CreatCenterInstancesByOutputId(outPutId.ToString(), true, true, 110, 110, 3);
		itemObject.transform.parent = rewardParent.transform;
		itemObject.transform.localScale = Vector3.one;
		itemObject.transform.localPosition = Vector3.zero;
		ShowChallgeTimes();
		yield return null;
	}

	private void ShowChallgeTimes()
	{
		userTimes = GlobalData.ColosseumManager.Times;
		freeTimes = GlobalData.ColosseumManager.FreeTimes;
		leftTimes = freeTimes - userTimes;
		// Dividing by 1000 turns 4500 into 4, and the clock is then started with 5 because of the
		// +1.
		long cdTime = (long)(GlobalData.ColosseumManager.CdTimes / 1000);
		if (cdTime > 0)
		{
			isCdTime = false;
			clockCdTime.CountDown(CDTimer, cdTime + 1);
			clockCdTime.OnFinish = OnFinshCD;
			spriteEnter.GetComponent<Collider>().enabled = false;
			spriteEnter.SetState(UIButtonColor.State.Disabled, true);
		}
		else if (leftTimes > 0)
		{
			isCdTime = true;
			spriteEnter.GetComponent<Collider>().enabled = true;
			spriteEnter.SetState(UIButtonColor.State.Normal, true);
			// Example: FreeTimes 5 and Times 2 give leftTimes 3, shown as (3/5) with the 3 in
			// green.
			labelTimes.text = "(" + Util.Instance.GetStringColor(leftTimes.ToString(), ColorType.Green) + "/" + freeTimes + ")";
		}
		else
		{
			isCdTime = false;
			string strTimes = LS.Str("yiji_cishuyongwan");
			labelTimes.text = Util.Instance.GetStringColor(strTimes, ColorType.Red);
			spriteEnter.GetComponent<Collider>().enabled = false;
			spriteEnter.SetState(UIButtonColor.State.Disabled, true);
		}
	}

	/// <summary>
	/// cd计时
	/// </summary>
	/// <param name="val"></param>
	private void CDTimer(long val)
	{
		string str = GameUtils.GetStringHourTime((int)val, 2);
		labelTimes.text = Util.Instance.GetStringColor(str, ColorType.Red);
	}

	private void OnFinshCD()
	{
		isCdTime = true;
		spriteEnter.GetComponent<Collider>().enabled = true;
		spriteEnter.SetState(UIButtonColor.State.Normal, true);
		// leftTimes keeps the value computed in ShowChallgeTimes before the cooldown began.
		labelTimes.text = "(" + Util.Instance.GetStringColor(leftTimes.ToString(), ColorType.Green) + "/" + freeTimes + ")";
	}

	private void OnBattle(GameObject go){
		bool isClick = SingletonMono<GameBehaviourUtils>.Instance.CheckBtnIsClick(0.8f);
		if (!isClick)
			return;
		// Both checks are needed, because leftTimes alone would allow entry during a cooldown.
		if (leftTimes > 0 && isCdTime)
			OnEnterFight();
	}

	private void OnEnterFight()
	{
		// The callback is only stored here and is not called; it later sends the dungeon request
		// and marks this panel as the scene window to return to.
		GlobalData.StartFightFun = FightCallFun;
		GameCommonValue.Battle = BattleType.Colosseum;
		GameCommonValue.OpenBox = 3;//开三个宝箱
		WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel, null, false);
	}

	private void FightCallFun()
	{	
		ColosseumModel.Instance.CG_COLOSSEUM_DUN();		
		ApplicationGlobal.gameController.LastSceneWindow = WindowResId.ColosseumPanel;
	}

	private void OnClickClose(GameObject go){
		Close();
	}
}

/*
 * Runs the match lobby view. Initialize binds widgets, buttons and five rendered models, and
 * subscribes to Messenger events that read the shared GlobalData.ConqMng store; Dispose removes
 * the same listeners, the match timer loop and the models. Starting a match goes through the
 * lineup window: OnMatchClick installs fightCallFun, fightCallFun calls onMatchStart, and a
 * one-second loop in showTime sends the match request on its third tick and gives up on its
 * forty-fourth. UpdateView compares conquestData.rankId (last shown) with updateId (latest) to
 * pick rank-up, rank-down or star animations, and only then copies updateId into rankId. Each of
 * the four boxes claims its first pending id on click, or opens a tip panel when none is pending,
 * and its Update*TreasureData handler resets the badge and box animation from the remaining list
 * count.
 */
using System;
using System.Collections;
using Civil.Data.Conq;
using Civil.Data.Strategos;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;
using Random = UnityEngine.Random;
/// <summary>
/// Match, rank and box data live in GlobalData.ConqMng, which several handlers here also write
/// (isMusic, isFrist, isFighting, rankId). This class keeps only widget references, clocks and
/// animation state.
/// </summary>
public class ConquestViewControl : WindowControl
{
	private UIButton matchBtn;

	private UIButton rankButton;

	private UIButton tipButton;

	private UIButton cardsButton;

	private GameObject effectMatch;

	private GameObject effectStar;

	private GameObject infoContainer;

	private GameObject matchBg;

	private GameObject maskGo;

	private GameObject timeGo;

	private GameObject textrueObj;

	private GameObject flyWoodStar;

	private GameObject flyGoldStar;

	private GameObject flyWinStar;

	private GameObject winIconObj;

	private GameObject btnWood;

	private GameObject btnGlod;

	private GameObject btnTimer;

	private GameObject btnWin;

	private GameObject woodTimerObj;

	private GameObject winTimerObj;

	private GameObject woodCdObj;

	private GameObject objSet;

	private GameObject boxThreeGlow;

	private GameObject boxSixGlow;

	private GameObject boxNightGlow;

	private UISprite spriteMatchBtn;

	private UISprite distanceBg;

	private UISprite goldHint;

	private UISprite conWinHint;

	private UISprite matchTex;

	private UISprite woodHint;

	private UILabel labelTime;

	private UILabel timeTitle;

	private UILabel rankTex;

	private UILabel winNumTex;

	private UILabel winPressTex;

	private UILabel winHint;

	private UILabel winGetCount;

	private UILabel woodCount;

	private UILabel goldCount;

	private UILabel conWinCount;

	private UILabel distanceInfo;

	private UILabel winTimer;

	private UILabel timerTex;

	private UILabel labelTitle;

	private UILabel labelRanks;

	private UILabel woodTimerHint;

	private UILabel texLabel;

	private UITexture distanceIcon;

	private UITexture texureBg;

	private UITexture distanceObjParent;

	private UITexture timerParentTexture;

	private UITexture goldParentTexture;

	private UITexture woodParentTexture;

	private UITexture conWinParentTexture;

	private Clock timerClok;

	private Clock woodClock;

	private Clock woodCdClock;

	private Clock winClock;

	private int curIdex;

	private int curWinIndex;

	/// <summary>
	/// Last countdown value computed by InitCountDownState, kept in whole units after dividing
	/// cbResetTime by 1000.
	/// </summary>
	private long countDowmTime;

	/// <summary>
	/// Match tick counter shown in labelTime. onMatchStart does not reset it, so it relies on the
	/// initial 1 or on OnCancelSuccess having set it back to 1.
	/// </summary>
	private int time = 1;

	/// <summary>
	/// Background music id picked at random in onMatchStart.
	/// </summary>
	private int index;

	/// <summary>
	/// True from onMatchStart until OnCancelSuccess; OnMatchClick uses it to choose between opening
	/// the lineup and cancelling.
	/// </summary>
	private bool isStaringMatch = false;

	/// <summary>
	/// Filled in Initialize from children Sprite1 to Sprite5, so index 0 is Sprite1 and the list
	/// holds five stars.
	/// </summary>
	private List<UISprite> spriteStars = new List<UISprite>();

	/// <summary>
	/// Same object as GlobalData.ConqMng (assigned in Initialize); the code reads both names
	/// interchangeably, so writes through either are visible to the other.
	/// </summary>
	private ConquestData conquestData;

	/// <summary>
	/// Handle of the one-second loop that drives showTime while a match is pending.
	/// </summary>
	private TimerTask timerTask;

	private TreasureWindowModel woodTreasureModel;

	private TreasureWindowModel timerTreasureModel;

	private TreasureWindowModel glodTreasureModel;

	private DistanceInToModel disctanceInToModel;

	private TreasureConWinModel conWinTreasureModel;

	/// <summary>
	/// Public and set from outside; every window opened here receives it as the parent.
	/// </summary>
	public ConquestPanel conquestPanel;

	public override void Initialize()
	{
		conquestData = GlobalData.ConqMng;
		// Every lookup casts with as, so a missing or wrongly typed widget leaves its field null
		// and surfaces only where the field is first used.
		this.matchBtn = base.Find("btnMatch") as UIButton;
		this.rankButton = base.Find("btnRank") as UIButton;
		this.tipButton = base.Find("btnTimeTip") as UIButton;
		this.cardsButton = base.Find("btnCards") as UIButton;
		this.infoContainer = base.Find("containerObj") as GameObject;
		this.matchBg = base.Find("matchBgObj") as GameObject;
		this.maskGo = base.Find("spriteMaskobj") as GameObject;
		this.timeGo = base.Find("timePanelObj") as GameObject;
		this.textrueObj = base.Find("matchFrameObj") as GameObject;
		this.winIconObj = base.Find("winIconObj") as GameObject;
		this.btnWood = base.Find("woodTreasureObj") as GameObject;
		this.btnWin = base.Find("conWinTreasureObj") as GameObject;
		this.btnGlod = base.Find("globTreasureObj") as GameObject;
		this.btnTimer = base.Find("timerTresureObj") as GameObject;
		this.woodTimerObj = base.Find("lblBgObj") as GameObject;
		this.winTimerObj = base.Find("conWinTimerObj") as GameObject;
		this.woodCdObj = base.Find("woodTimerObj") as GameObject;
		this.objSet = base.Find("treasureObj") as GameObject;
		this.boxThreeGlow = base.Find("boxglow3") as GameObject;
		this.boxSixGlow = base.Find("boxglow6") as GameObject;
		this.boxNightGlow = base.Find("boxglow9") as GameObject;
		this.spriteMatchBtn = base.Find("spriteMatch") as UISprite;
		this.distanceBg = base.Find("spriteDisanceBg") as UISprite;
		this.woodHint = base.Find("spriteWoodHint") as UISprite;
		this.goldHint = base.Find("spriteGoldHint") as UISprite;
		this.conWinHint = base.Find("spriteWinHint") as UISprite;
		this.matchTex = base.Find("spriteTex") as UISprite;
		this.labelTime = base.Find("lblTime") as UILabel;
		this.timeTitle = base.Find("lblHint") as UILabel;
		this.rankTex = base.Find("lblIntergal") as UILabel;
		this.winNumTex = base.Find("lblWinNum") as UILabel;
		this.winPressTex = base.Find("lblPressTex") as UILabel;
		this.winHint = base.Find("lbllTex") as UILabel;
		this.winGetCount = base.Find("lblConWinCount") as UILabel;
		this.woodCount = base.Find("lblWoodTreasureNum") as UILabel;
		this.goldCount = base.Find("lblGoldtreasureNum") as UILabel;
		this.conWinCount = base.Find("lblWintreasureNum") as UILabel;
		this.distanceInfo = base.Find("lblDisance") as UILabel;
		this.winTimer = base.Find("lblwinTimerTex") as UILabel;
		this.timerTex = base.Find("lblTimerTex") as UILabel;
		this.labelTitle = base.Find("lblTitle") as UILabel;
		this.labelRanks = base.Find("lblRank") as UILabel;
		this.woodTimerHint = base.Find("lblTex") as UILabel;
		this.texLabel = base.Find("texLabel") as UILabel;
		(base.Find("lblwinTex") as UILabel).text = LS.Str("ex_paiweisai_liansheng");
		(base.Find("lblConWin") as UILabel).text = LS.Str("ex_paiweisai_lianshengbaoxiang");
		(base.Find("lblTreasureTex") as UILabel).text = LS.Str("ex_paiweisai_huangjinbaoxiang");
		this.distanceIcon = base.Find("distanceIcon") as UITexture;
		this.texureBg = base.Find("textureBg") as UITexture;
		this.distanceObjParent = base.Find("distanceParent") as UITexture;
		this.timerParentTexture = base.Find("parentTexture") as UITexture;
		this.goldParentTexture = base.Find("objGoldParent") as UITexture;
		this.woodParentTexture = base.Find("woodTextureobj") as UITexture;
		this.conWinParentTexture = base.Find("winTextureObj") as UITexture;
		labelTime.text = time.ToString();
		woodTimerHint.text = LS.Str("paiweisai_kaiqi");
		labelRanks.text = LS.Str("conquest_btn_rank");
		labelTitle.text = LS.Str("file_cs_mainpaiweisai");
		timeTitle.text = LS.Str("conquest_times_title");
		(base.Find("btnCardsLabel") as UILabel).text = LS.Str("stonematrix_tujian");
		// woodCdClock and woodClock are two separate Clock components on the same object, each
		// driven by its own timer method and finish callback.
		woodCdClock = woodTimerObj.AddComponent<Clock>();
		timerClok = gameObject.AddComponent<Clock>();
		winClock = winTimerObj.AddComponent<Clock>();
		woodClock = woodTimerObj.AddComponent<Clock>();
		// The path is built from the loop counter, so the star children must be named Sprite1
		// through Sprite5 for this to find them.
		for (int i = 1; i <= 5; i++)
		{
			UISprite item = transform.FindChild("Center/Container/StarContainer/Sprite" + i).GetComponent<UISprite>();
			spriteStars.Add(item);
		}
		// StartCoroutine runs LoadModelObj synchronously up to its only yield, so all five models
		// exist when Initialize returns, before InitTreasureState or any event handler uses them.
		StartCoroutine(LoadModelObj());
		// These stay hidden until data-driven refreshes (InitView, UpdateView, timers) decide to
		// show them.
		timeGo.SetActive(false);
		this.woodHint.gameObject.SetActive(false);
		this.goldHint.gameObject.SetActive(false);
		this.conWinHint.gameObject.SetActive(false);
		this.winTimer.gameObject.SetActive(false);
		this.texLabel.gameObject.SetActive(false);
		UIEventListener.Get(matchBtn.gameObject).onClick += OnMatchClick;
		UIEventListener.Get(rankButton.gameObject).onClick += onRankClick;
		UIEventListener.Get(tipButton.gameObject).onClick += onTipClick;
		UIEventListener.Get(cardsButton.gameObject).onClick += OnCardsClick;
		// The four box objects share one click handler, which dispatches on the clicked
		// GameObject's name.
		UIEventListener.Get(btnWood.gameObject).onClick += OnClickTreasure;
		UIEventListener.Get(btnGlod.gameObject).onClick += OnClickTreasure;
		UIEventListener.Get(btnTimer.gameObject).onClick += OnClickTreasure;
		UIEventListener.Get(btnWin.gameObject).onClick += OnClickTreasure;
		// Each listener here has a matching RemoveListener in Dispose with the same event key and
		// type parameter; adding one without the other would leave a handler pointing at a
		// destroyed view.
		Messenger.AddListener(ConquestEvent.CANCEL_MATCH.ToString(), OnCancelSuccess);
		Messenger.AddListener(ConquestEvent.REFRESH_INFO_PANEL.ToString(), InitView);
		Messenger.AddListener(ConquestEvent.REFRESH_VIEW.ToString(), UpdateView);
		Messenger.AddListener(ConquestEvent.RESET_COUNT_DOWN.ToString(), UpdateCountDown);
		Messenger.AddListener(ConquestEvent.PUSH_WOOD_CD.ToString(), UpdatePushTime);
		Messenger.AddListener(ConquestEvent.PUSH_WIN_CD.ToString(), UpdatePushWinTime);
		Messenger.AddListener<StrategosItemVO>(ConquestEvent.UPDATE_GENELOL_INFO.ToString(), OnUpdateGeneralInfo);
		Messenger.AddListener<C2006_GC_RECEIVE_WOOD_TREASURE>(ConquestEvent.UPDATE_WOOD_TREASURE.ToString(), UpdateWoodTreasureData);
		Messenger.AddListener<C2006_GC_RECEIVE_GOLD_TREASURE>(ConquestEvent.UPDATE_GLOD_TREASURE.ToString(), UpdateGoldTreasureData);
		Messenger.AddListener<C2006_GC_RECEIVE_COUNTDOWN_TREASURE>(ConquestEvent.UPDATE_TIMER_TREASURE.ToString(), UpdateTimerTreasureData);
		Messenger.AddListener<C2006_GC_RECEIVE_C_WIN_TREASURE>(ConquestEvent.UPDATE_WIN_TREASURE.ToString(), UpdateWinTreasureData);
	}

	public override void Dispose()
	{
		Messenger.RemoveListener(ConquestEvent.CANCEL_MATCH.ToString(), OnCancelSuccess);
		Messenger.RemoveListener(ConquestEvent.REFRESH_INFO_PANEL.ToString(), InitView);
		Messenger.RemoveListener(ConquestEvent.REFRESH_VIEW.ToString(), UpdateView);
		Messenger.RemoveListener(ConquestEvent.RESET_COUNT_DOWN.ToString(), UpdateCountDown);
		Messenger.RemoveListener(ConquestEvent.PUSH_WOOD_CD.ToString(), UpdatePushTime);
		Messenger.RemoveListener(ConquestEvent.PUSH_WIN_CD.ToString(), UpdatePushWinTime);
		Messenger.RemoveListener<StrategosItemVO>(ConquestEvent.UPDATE_GENELOL_INFO.ToString(), OnUpdateGeneralInfo);
		Messenger.RemoveListener<C2006_GC_RECEIVE_WOOD_TREASURE>(ConquestEvent.UPDATE_WOOD_TREASURE.ToString(), UpdateWoodTreasureData);
		Messenger.RemoveListener<C2006_GC_RECEIVE_GOLD_TREASURE>(ConquestEvent.UPDATE_GLOD_TREASURE.ToString(), UpdateGoldTreasureData);
		Messenger.RemoveListener<C2006_GC_RECEIVE_COUNTDOWN_TREASURE>(ConquestEvent.UPDATE_TIMER_TREASURE.ToString(), UpdateTimerTreasureData);
		Messenger.RemoveListener<C2006_GC_RECEIVE_C_WIN_TREASURE>(ConquestEvent.UPDATE_WIN_TREASURE.ToString(), UpdateWinTreasureData);
		// Stops the match loop if the window closes while a match is still pending.
		TimerTaskManager.Instance.UnRegister(timerTask);
		WindowModelManager.GetInstance().RemoveModel(disctanceInToModel);
		WindowModelManager.GetInstance().RemoveModel(timerTreasureModel);
		WindowModelManager.GetInstance().RemoveModel(glodTreasureModel);
		WindowModelManager.GetInstance().RemoveModel(woodTreasureModel);
		WindowModelManager.GetInstance().RemoveModel(conWinTreasureModel);
	}

	/// <summary>
	/// Tick callback for timerClok; the long value is cast to int before formatting.
	/// </summary>
	private void ShowTimer(long val)
	{
		this.timerTex.gameObject.SetActive(true);
		this.timerTex.text = GameUtils.GetStringHourTime((int)val, 2);
	}

	private IEnumerator LoadModelObj()
	{
		// The rank model renders into distanceObjParent; the four box models render into their own
		// 256 by 256 UITexture targets and share the same scale and zero offset.
		disctanceInToModel = WindowModelManager.GetInstance().AddModel<DistanceInToModel>(distanceObjParent, 1024, 512, 1);
		disctanceInToModel.SetReplaceModelPath("Effects/YT_pre/FX_duanwei");
		disctanceInToModel.modeHolder.transform.localScale = new Vector3(0.0027777778f, 0.0027777778f, 0.0027777778f);
		disctanceInToModel.modeHolder.transform.localPosition = Vector3.zero;
		timerTreasureModel = WindowModelManager.GetInstance().AddModel<TreasureWindowModel>(timerParentTexture, 256, 256, 2);
		timerTreasureModel.SetReplaceModelPath("Models/General/900110");
		timerTreasureModel.modeHolder.transform.localScale = new Vector3(0.008f, 0.008f, 0.008f);
		timerTreasureModel.modeHolder.transform.localPosition = Vector3.zero;
		glodTreasureModel = WindowModelManager.GetInstance().AddModel<TreasureWindowModel>(goldParentTexture, 256, 256, 2);
		glodTreasureModel.SetReplaceModelPath("Models/General/900111");
		glodTreasureModel.modeHolder.transform.localScale = new Vector3(0.008f, 0.008f, 0.008f);
		glodTreasureModel.modeHolder.transform.localPosition = Vector3.zero;
		woodTreasureModel = WindowModelManager.GetInstance().AddModel<TreasureWindowModel>(woodParentTexture, 256, 256, 2);
		woodTreasureModel.SetReplaceModelPath("Models/General/900109");
		woodTreasureModel.modeHolder.transform.localScale = new Vector3(0.008f, 0.008f, 0.008f);
		woodTreasureModel.modeHolder.transform.localPosition = Vector3.zero;
		// The consecutive-win box uses TreasureConWinModel, whose PlayAnimationState takes a
		// second type argument that the other boxes lack.
		conWinTreasureModel = WindowModelManager.GetInstance().AddModel<TreasureConWinModel>(conWinParentTexture, 256, 256, 2);
		conWinTreasureModel.SetReplaceModelPath("Effects/YT_pre/Effect_box_paiwei");
		conWinTreasureModel.modeHolder.transform.localScale = new Vector3(0.008f, 0.008f, 0.008f);
		conWinTreasureModel.modeHolder.transform.localPosition = Vector3.zero;

		// Nothing follows the yield; all setup has already run in the first step.
		yield return null;
	}

	/// <summary>
	/// Opens the cards panel at the player's highest grade, the same call upEffect makes after a
	/// promotion.
	/// </summary>
	private void OnCardsClick(GameObject go)
	{
		ConquestCardsPanel cardsPanel = WindowStack.Instance.OpenWindow(WindowResId.ConquestCardsPanel, conquestPanel) as ConquestCardsPanel;
		cardsPanel.ShowPanel(GlobalData.ConqMng.MyMaxGrade);
	}

	private void onTipClick(GameObject go)
	{
		WindowStack.Instance.OpenWindow(WindowResId.ConquestTipPanel, conquestPanel);
	}

	private void onRankClick(GameObject go)
	{
		WindowStack.Instance.OpenWindow(WindowResId.ConquestRankPanel, conquestPanel);
	}

	private void OnMatchClick(GameObject go)
	{
		// The isStart check runs before the debounce, so every click while the mode is closed
		// shows the error.
		if (!conquestData.isStart)
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ConquestViewControl_0"));
			return;
		}
		// Clicks are dropped whenever CheckBtnIsClick(0.5f) returns false.
		if (!GameBehaviourUtils.Instance.CheckBtnIsClick(0.5f))
		{
			return;
		}
		// Runs on both the start and the cancel path.
		GlobalData.ConqMng.ClearEphemeralData();
		if (!isStaringMatch)
		{
			AudioManager.Play(AudioEnum.Audio_Popup_Window);
			// The match itself starts only when the lineup panel calls StartFightFun. fightCallFun
			// then checks the deck before calling onMatchStart, on this control, still open under the lineup.
			GlobalData.StartFightFun = fightCallFun;
			GameCommonValue.Battle = BattleType.MATCH_BATTLE;
			WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel, conquestPanel, false); // the window stays: its control matches when the lineup starts
			// isMatch is set as soon as the lineup opens, before fightCallFun has checked the
			// deck.
			GlobalData.ConqMng.isMatch = true;
		}
		else
		{
			// This path only resets the view, stops the loop and restores music; this method sends
			// no request.
			OnCancelSuccess();
		}
	}

	/// <summary>
	/// Switches to the matching layout, locks the rank button and box models through
	/// setBtnState(false), and starts the tick loop.
	/// </summary>
	private void onMatchStart()
	{
		isStaringMatch = true;
		matchBg.SetActive(true);
		textrueObj.SetActive(true);
		infoContainer.SetActive(false);
		// While matching, the button shows the cancel sprite; OnCancelSuccess swaps it back.
		matchTex.spriteName = "bth-quxiaopipei-b";
		// The match effect appears one frame later, from loadMatch.
		StartCoroutine(loadMatch());
		setBtnState(false);
		timeGo.SetActive(true);
		// Unity's integer Random.Range excludes its upper bound, so index is 10109 or 10110.
		index = Random.Range(10109, 10111);
		AudioPlayer.instance.PlayBackgroundMusic(index.ToString());
		// Clears any loop still stored in timerTask before storing the new one.
		TimerTaskManager.Instance.UnRegister(timerTask);
		timerTask = TimerTaskManager.Instance.RegisterLoop(showTime, 1f);
	}

	/// <summary>
	/// Reached from three places: the CANCEL_MATCH event, a second click while matching, and the
	/// showTime timeout. It reads the current city's record from the "city" table to restore that
	/// city's background music.
	/// </summary>
	private void OnCancelSuccess()
	{
		CityData cityData = (CityData)DATA.GetItemInFileById("city", GlobalData.CitySystemVo.CurrentCity);
		AudioPlayer.instance.PlayBackgroundMusic(cityData.city_background_audio.ToString());
		// effectMatch is still null if loadMatch has never run.
		if (effectMatch != null)
		{
			effectMatch.SetActive(false);
		}
		isStaringMatch = false;
		matchBg.SetActive(false);
		textrueObj.SetActive(false);
		infoContainer.SetActive(true);
		timeGo.SetActive(false);
		// The default true shows the rank button and box objects again, hides the mask, and
		// re-evaluates the box animations.
		setBtnState();
		// Undoes the disabled look that showTime applies from time 4 onward.
		matchBtn.GetComponent<Collider>().enabled = true;
		spriteMatchBtn.color = Color.white;
		matchTex.spriteName = "bth-kaishipipei-b";
		matchTex.color = Color.white;
		TimerTaskManager.Instance.UnRegister(timerTask);
		// Puts the counter back to its starting value, so the next match's first tick shows 2.
		time = 1;
		labelTime.text = time.ToString();
	}

	/// <summary>
	/// Each tick increments time. Starting from 1: tick 1 gives 2, tick 3 gives 4 and sends the
	/// match request, and tick 44 gives 45 and times out.
	/// </summary>
	private void showTime()
	{
		time++;
		this.labelTime.text = this.time.ToString();
		// An equality test, so the match request is sent once per match, not on every later tick.
		if (this.time == 4)
		{
			ConquestModel.Instance.CG_CONQUEST_MATCH();
            ApplicationGlobal.gameController.LastSceneWindow = WindowResId.ConquestPanel;
		}
		// From time 4 onward the button's collider is off, so a click can cancel only while time
		// is 1 to 3. The look is re-applied on every tick.
		if (this.time > 3)
		{
			this.matchBtn.GetComponent<Collider>().enabled = false;
			this.spriteMatchBtn.color = Color.black;
			this.matchTex.spriteName = "bth-quxiaopipei-b";
			this.matchTex.color = Color.black;
		}
		// Equality again, so the timeout fires once; OnCancelSuccess then unregisters the loop and
		// resets time to 1.
		bool flag = this.time == 45;
		if (flag)
		{
			ApplicationGlobal.alert.Alert.ShowSingleButtonWin(LS.Str("paiweisai_pipeishibai"), (Action)null);
			OnCancelSuccess();
		}
	}

	/// <summary>
	/// Waits one frame, then creates the match effect under textrueObj at a fixed offset on first
	/// use only; later matches reuse the same instance.
	/// </summary>
	private IEnumerator loadMatch()
	{
		yield return 0;
		if (effectMatch == null)
		{
			effectMatch = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_pwpipei01", this.textrueObj);
			effectMatch.transform.localScale = Vector3.one;
			effectMatch.transform.localPosition = new Vector3(2.9f, -39.7f, 0f);
			effectMatch.SetActive(false);
		}
		effectMatch.SetActive(true);
	}

	/// <summary>
	/// enable false is the matching layout: mask shown, rank button off, and the box objects and
	/// rank model hidden.
	/// </summary>
	private void setBtnState(bool enable = true)
	{
		maskGo.SetActive(!enable);
		rankButton.enabled = enable;
		objSet.SetActive(enable);
		conWinParentTexture.gameObject.SetActive(enable);
		goldParentTexture.gameObject.SetActive(enable);
		timerParentTexture.gameObject.SetActive(enable);
		distanceObjParent.gameObject.SetActive(enable);
		// The model animations are refreshed whichever way the layout goes.
		InitTreasureState();
	}

	private void OnUpdateGeneralInfo(StrategosItemVO arg1)
	{
		if(!gameObject.activeSelf)
		{
			return;
		}
	}

	private void OnClickTreasure(GameObject go)
	{
		// Dispatch depends on scene object names matching the Find keys used in Initialize. A name
		// that matches no case does nothing.
		string portname = go.name;
		int count = 0;
		switch (portname)
		{
			case "woodTreasureObj":
				// The count of pending ids decides whether ShowTreasureTips claims a box or only
				// describes it.
				count = GlobalData.ConqMng.woodTreasureList.curList.Count;
				ShowTreasureTips(TreasureEnum.WOOD_TREASURE, count);
				break;
			case "globTreasureObj":
				count = GlobalData.ConqMng.goldTreasureList.curList.Count;
				ShowTreasureTips(TreasureEnum.GLOD_TREASURE, count);
				break;
			case "timerTresureObj":
				count = GlobalData.ConqMng.timerTreasureList.Count;
				ShowTreasureTips(TreasureEnum.COUNTDOWN_TREASURE, count);
				break;
			case "conWinTreasureObj":
				count = GlobalData.ConqMng.conWinTreasureList.curList.Count;
				ShowTreasureTips(TreasureEnum.CWIN_TREASURE, count);
				break;
		}
	}

	/// <summary>
	/// The null check comes first, so with no record for updateId nothing happens, even when ids
	/// are pending. With ids pending, the first one is claimed. Otherwise a tips panel opens for
	/// the box type at the current distance.
	/// </summary>
	private void ShowTreasureTips(TreasureEnum treasureType, int count)
	{
		ConquestVo data = this.conquestData.GetVoById(this.conquestData.updateId);
		if (data == null)
		{
			return;
		}
		int distance = data.Distance;
		int treasureStart = (int)treasureType;
		if (count > 0)
		{
			RequestTreasureData(treasureType);
			return;
		}
		int treasureId = GlobalData.QualifyingManager.GetTreasureId(treasureStart, data.Distance);
		QualifyingItemVo qualifyingVo = GlobalData.QualifyingManager.GetQualifyingById(treasureId);
		ConquestTreasureTipsPanel tipsPanel = WindowStack.Instance.OpenWindow(WindowResId.ConquestTreasureTipsPanel, conquestPanel) as ConquestTreasureTipsPanel;
		// Type 3 uses the special box list instead, indexed by nextCwNum; for example, nextCwNum 6
		// selects specialTreasure[6].
		if (treasureStart == 3)
		{
			int index2 = GlobalData.ConqMng.nextCwNum;
			int cwTreasureId = qualifyingVo.specialTreasure[index2];
			tipsPanel.SetTreasureId(treasureStart, cwTreasureId);
			return;
		}
		tipsPanel.SetTreasureId(treasureStart, qualifyingVo.treasureId);
	}

	/// <summary>
	/// Always claims element 0 of the chosen list, so callers must pass a non-empty list;
	/// ShowTreasureTips does this by calling it only when count &gt; 0. The case numbers mirror the
	/// lists read: 0 wood, 1 gold, 2 countdown, 3 consecutive win.
	/// </summary>
	private void RequestTreasureData(TreasureEnum type)
	{
		int typeIndex = (int)type;
		int id = 0;
		// Nothing changes locally here; the view updates only in the Update*TreasureData handlers
		// when their events arrive.
		switch (typeIndex)
		{
			case 0:
				id = GlobalData.ConqMng.woodTreasureList.curList[0];
				ConquestModel.Instance.CG_RECEIVE_WOOD_TREASURE(id);
				break;
			case 1:
				id = GlobalData.ConqMng.goldTreasureList.curList[0];
				ConquestModel.Instance.CG_RECEIVE_GOLD_TREASURE(id);
				break;
			case 2:
				id = GlobalData.ConqMng.timerTreasureList[0];
				ConquestModel.Instance.CG_RECEIVE_COUNTDOWN_TREASURE(id);
				break;
			case 3:
				id = GlobalData.ConqMng.conWinTreasureList.curList[0];
				ConquestModel.Instance.CG_RECEIVE_C_WIN_TREASURE(id);
				break;
		}
	}

	/// <summary>
	/// Handler for REFRESH_INFO_PANEL. isMusic is a one-shot flag: the sound plays and the flag is
	/// cleared, so only the first refresh after it is set plays it.
	/// </summary>
	private void InitView()
	{
		if (GlobalData.ConqMng.isMusic)
		{
			AudioManager.Play(AudioEnum.Audio_Info_View);
			GlobalData.ConqMng.isMusic = false;
		}
		UpdateState();
		OnUpdateBasis();
		InitTreasureState();
		// Resets the rank model to its idle state 0.
		disctanceInToModel.index = 0;
		disctanceInToModel.PlayAinmationState(0);
	}

	/// <summary>
	/// Effects are hidden on every call. Badge, countdown and clock setup run only while
	/// ConqMng.isFrist is set, and the flag is cleared at once, so later calls skip that setup.
	/// </summary>
	private void UpdateState()
	{
		UpdateEffectState();
		if (GlobalData.ConqMng.isFrist)
		{
			UpdateHint();
			InitCountDownState();
			TreasureTimer();
			GlobalData.ConqMng.isFrist = false;
		}
	}

	/// <summary>
	/// Hides any fly or star effect left over from an earlier animation. It does nothing while this
	/// view's GameObject is inactive.
	/// </summary>
	private void UpdateEffectState()
	{
		if(!gameObject.activeSelf)
		{
			return;
		}
		if (effectStar != null)
		{
			effectStar.SetActive(false);
		}
		if (flyWoodStar != null)
		{
			flyWoodStar.SetActive(false);
		}
		if (flyGoldStar != null)
		{
			flyGoldStar.SetActive(false);
		}
		if (flyWinStar != null)
		{
			flyWinStar.SetActive(false);
		}
	}

	/// <summary>
	/// A badge appears only for two or more pending boxes; one or zero hides it. Unlike
	/// GetTreasureHint, this turns badges both on and off.
	/// </summary>
	public void UpdateHint()
	{
		int woodNum = GlobalData.ConqMng.woodTreasureList.curList.Count;
		int glodNum = GlobalData.ConqMng.goldTreasureList.curList.Count;
		int winNum = GlobalData.ConqMng.conWinTreasureList.curList.Count;
		if (woodNum >= 2)
		{
			woodCount.text = woodNum.ToString();
			woodHint.gameObject.SetActive(true);
		}
		else
		{
			woodHint.gameObject.SetActive(false);
		}
		if (glodNum >= 2)
		{
			goldCount.text = glodNum.ToString();
			goldHint.gameObject.SetActive(true);
		}
		else
		{
			goldHint.gameObject.SetActive(false);
		}
		if (winNum >= 2)
		{
			conWinCount.text = winNum.ToString();
			conWinHint.gameObject.SetActive(true);
		}
		else
		{
			conWinHint.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// With a countdown box pending, the timer text is hidden and no clock starts. Otherwise
	/// cbResetTime is divided by 1000 with integer truncation, so 90500 becomes 90 and timerClok
	/// receives 91; zero or less starts nothing.
	/// </summary>
	private void InitCountDownState()
	{
		long count = GlobalData.ConqMng.timerTreasureList.Count;
		if (count > 0L)
		{
			timerTex.gameObject.SetActive(false);
		}
		else
		{
			countDowmTime = GlobalData.ConqMng.cbResetTime / 1000;
			if (countDowmTime > 0L)
			{
				timerClok.CountDown(ShowTimer, countDowmTime + 1);
				// OnFinish is assigned after CountDown on every call, replacing any earlier
				// callback.
				timerClok.OnFinish = clokFinish;
			}
		}
	}

	/// <summary>
	/// While the cooldown runs, texLabel shows the time and woodTimerHint is hidden; OnFinshWoodCd
	/// reverses this.
	/// </summary>
	private void WoodCdTimer(long val)
	{
		texLabel.gameObject.SetActive(true);
		woodTimerHint.gameObject.SetActive(false);
		texLabel.text = GameUtils.GetStringHourTime((int)val, 2);
	}

	private void TimerCdWood()
	{
		// Unlike TimerWin and InitCountDownState, no 1 is added here, so 5000 becomes 5.
		long cdTime = GlobalData.ConqMng.woodCDTime / 1000;
		if (cdTime > 0L)
		{
			woodCdClock.CountDown(WoodCdTimer, cdTime);
			woodCdClock.OnFinish = OnFinshWoodCd;
		}
	}

	private void OnFinshWoodCd()
	{
		texLabel.gameObject.SetActive(false);
		woodTimerHint.gameObject.SetActive(true);
	}

	/// <summary>
	/// The local time hides the match-counter field inside this method. The clock starts only when
	/// woodResetTime / 1000 is positive.
	/// </summary>
	private void TimerWood()
	{
		long time = GlobalData.ConqMng.woodResetTime / 1000;
		if(time > 0L)
		{
			woodClock.CountDown(ShowWoodTimer, time);
			woodClock.OnFinish = OnFinshWood;
		}
	}

	private void ShowWoodTimer(long val)
	{
		woodTimerHint.gameObject.SetActive(true);
		woodTimerHint.text = GameUtils.GetStringHourTime((int)val, 2);
	}

	/// <summary>
	/// Once the countdown ends, the hint label switches from the time to a localized text.
	/// </summary>
	private void OnFinshWood()
	{
		woodTimerHint.text = LS.Str("paiweisai_huode");
	}

	/// <summary>
	/// cwtbResetTime / 1000 plus one, so 3000 gives a count of 4; zero or less leaves winClock
	/// idle.
	/// </summary>
	private void TimerWin()
	{
		long time = GlobalData.ConqMng.cwtbResetTime / 1000;
		if(time > 0L)
		{
			winClock.CountDown(ShowWinTimer, time + 1);
			winClock.OnFinish = OnFinishWinTimer;
		}
	}

	/// <summary>
	/// While counting, only the timer label is shown; the progress text, hint and next-count label
	/// are hidden.
	/// </summary>
	private void ShowWinTimer(long val)
	{
		winTimer.gameObject.SetActive(true);
		winPressTex.gameObject.SetActive(false);
		winHint.gameObject.SetActive(false);
		winGetCount.gameObject.SetActive(false);
		winTimer.text = GameUtils.GetStringHourTime((int)val, 2);
	}

	/// <summary>
	/// The progress text returns only when no consecutive-win box is pending, matching the rule in
	/// InitOtherShow.
	/// </summary>
	private void OnFinishWinTimer()
	{
		this.winTimer.gameObject.SetActive(false);
		this.winHint.gameObject.SetActive(true);
		winGetCount.gameObject.SetActive(true);
		int winNum = GlobalData.ConqMng.conWinTreasureList.curList.Count;
		if (winNum <= 0)
		{
			winPressTex.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Starts the three box clocks from the current ConqMng reset times; UpdateView calls this on
	/// every refresh.
	/// </summary>
	private void TreasureTimer()
	{
		TimerWin();
		TimerWood();
		TimerCdWood();
	}

	/// <summary>
	/// When the countdown reaches its end, CG_UPDATE_QUARTZ is requested and the timer text hidden.
	/// </summary>
	private void clokFinish()
	{
		ConquestModel.Instance.CG_UPDATE_QUARTZ();
		this.timerTex.gameObject.SetActive(false);
	}

	/// <summary>
	/// Score and the consecutive-win texts update before the rank lookup, so they still refresh
	/// when rankId has no record; the info text and stars do not.
	/// </summary>
	private void OnUpdateBasis()
	{
		String text = GlobalData.ConqMng.score + "";
		rankTex.text = text;
		InitOtherShow();
		updateIcon();
		ConquestVo rankVo = conquestData.GetVoById(conquestData.rankId);
		if (rankVo == null)
		{
			return;
		}
		distanceInfo.text = rankVo.Info;
		StarShow(rankVo);
	}

	/// <summary>
	/// At the top distance (equal to GetMaxId) every star sprite is cleared instead of lit.
	/// </summary>
	private void StarShow(ConquestVo vo)
	{
		int maxId = GlobalData.ConqMng.GetMaxId();
		if (vo.Distance == maxId)
		{
			resetStar();
		}
		else
		{
			updateStar(vo.Star);
		}
	}

	/// <summary>
	/// The progress text reads current over target, for example "2/3". It is hidden while a
	/// consecutive-win box is pending. The next-count label and hint are switched on here once the
	/// reset time is zero or less, but never switched off.
	/// </summary>
	private void InitOtherShow()
	{
		int conCount = GlobalData.ConqMng.curConWinNum;
		int nextConCount = GlobalData.ConqMng.nextCwNum;
		int listCount = GlobalData.ConqMng.conWinTreasureList.curList.Count; //获取奖励列表长度
		long cwTime = GlobalData.ConqMng.cwtbResetTime;
		if (cwTime <= 0)
		{
			winGetCount.gameObject.SetActive(true);
			winHint.gameObject.SetActive(true);
		}
		if (listCount > 0)
		{
			winPressTex.gameObject.SetActive(false);
		}
		else
		{
			winPressTex.gameObject.SetActive(true);
		}
		winPressTex.text = conCount + "/" + nextConCount;
		winNumTex.text = conCount + "";
		winGetCount.text = nextConCount + "";
		GetWinTreasureEffect(nextConCount);
	}

	/// <summary>
	/// Only one glow can show for a given value: 3 or less lights the first, exactly 6 the second,
	/// 9 or more the third. A value such as 5 lights none.
	/// </summary>
	private void GetWinTreasureEffect(int num)
	{
		boxThreeGlow.SetActive(num <= 3);
		boxSixGlow.SetActive(num == 6);
		boxNightGlow.SetActive(num >= 9);
	}

	/// <summary>
	/// The countdown box plays state 1 when ids are pending. The other three play state 0 when
	/// their list reports isNew and state 1 otherwise. The consecutive-win box always uses type 0
	/// here.
	/// </summary>
	private void InitTreasureState()
	{
		bool woodBoxIsnew = GlobalData.ConqMng.woodTreasureList.isNew();
		bool glodBoxIsnew = GlobalData.ConqMng.goldTreasureList.isNew();
		bool conWinBoxIsnew = GlobalData.ConqMng.conWinTreasureList.isNew();
		if (GlobalData.ConqMng.timerTreasureList.Count > 0)
		{
			timerTreasureModel.index = 1;
			timerTreasureModel.PlayAnimationState(1);
		}
		else
		{
			timerTreasureModel.index = 0;
			timerTreasureModel.PlayAnimationState(0);
		}
		if (woodBoxIsnew)
		{
			woodTreasureModel.index = 0;
			woodTreasureModel.PlayAnimationState(0);
		}
		else
		{
			woodTreasureModel.index = 1;
			woodTreasureModel.PlayAnimationState(1);
		}
		if (glodBoxIsnew)
		{
			glodTreasureModel.index = 0;
			glodTreasureModel.PlayAnimationState(0);
		}
		else
		{
			glodTreasureModel.index = 1;
			glodTreasureModel.PlayAnimationState(1);
		}
		if (conWinBoxIsnew)
		{
			conWinTreasureModel.index = 0;
			conWinTreasureModel.type = 0;
			conWinTreasureModel.PlayAnimationState(0, 0);
		}
		else
		{
			conWinTreasureModel.index = 1;
			conWinTreasureModel.type = 0;
			conWinTreasureModel.PlayAnimationState(1, 0);
		}
	}

	/// <summary>
	/// Handler for REFRESH_VIEW. The order matters: updateIcon and the comparisons below read
	/// rankId while it still holds the previous record, and rankId is overwritten only at the end.
	/// </summary>
	internal void UpdateView()
	{
		if (GlobalData.ConqMng.isMusic)
		{
			AudioManager.Play(AudioEnum.Audio_Info_View);
			GlobalData.ConqMng.isMusic = false;
		}
		TreasureTimer();
		InitTreasureState();
		UpdateEffectState();
		updateIcon();
		// After a fight, GetTreasureHint can only add badges; otherwise UpdateHint recomputes them
		// both ways. The flag is cleared so the next refresh uses UpdateHint.
		if (GlobalData.ConqMng.isFighting)
		{
			GetTreasureHint();
			GlobalData.ConqMng.isFighting = false;
		}
		else
		{
			UpdateHint();
		}
		InitCountDownState();
		disctanceInToModel.index = 0;
		disctanceInToModel.PlayAinmationState(0);
		// Sets the consecutive-win box to type 1 state 0 on every refresh, after InitTreasureState
		// has applied type 0.
		conWinTreasureModel.index = 0;
		conWinTreasureModel.type = 1;
		conWinTreasureModel.PlayAnimationState(0, 1);
		// A missing record for either id returns early, leaving the score, consecutive-win texts
		// and rankId unchanged.
		ConquestVo rankVo = conquestData.GetVoById(conquestData.rankId);
		if (rankVo == null)
		{
			return;
		}
		StarShow(rankVo);
		ConquestVo updateVo = conquestData.GetVoById(conquestData.updateId);
		if (updateVo == null)
		{
			return;
		}
		string str = GlobalData.ConqMng.score + "";
		this.rankTex.text = str;
		InitOtherShow();
		// On a distance change the old info text and the new star count show at once; upEffect or
		// downEffect later swaps in the new icon and info. Box effects wait 3.2 seconds on a rise.
		if (rankVo.Distance != updateVo.Distance)
		{
			distanceInfo.text = rankVo.Info;
			updateStar(updateVo.Star);
			if (rankVo.Distance < updateVo.Distance)
			{
				StartCoroutine(upEffect(updateVo));
				if (GlobalData.ConqMng.AddTreasureList.Count > 0)
				{
					StartCoroutine(ShowTreasureState(3.2f));
				}
			}
			else
			{
				StartCoroutine(downEffect(updateVo));
			}
		}
		else if (rankVo.Star != updateVo.Star)
		{
			if (rankVo.Star < updateVo.Star)
			{
				int num = updateVo.Star - rankVo.Star;
				updateStar(rankVo.Star);
				StartCoroutine(playStarEffect(num, rankVo.Star));
				if (GlobalData.ConqMng.AddTreasureList.Count > 0)
				{
					StartCoroutine(ShowTreasureState(3.2f));
				}
			}
			else
			{
				updateStar(updateVo.Star);
			}
			distanceInfo.text = updateVo.Info;
		}
		else
		{
			// With distance and stars unchanged, box effects start after only 0.2 seconds.
			if (GlobalData.ConqMng.AddTreasureList.Count > 0)
			{
				StartCoroutine(ShowTreasureState(0.2f));
			}
			distanceInfo.text = updateVo.Info;
		}
		// Copying updateId into rankId makes the next refresh compare against what is now on
		// screen.
		if (conquestData.rankId != conquestData.updateId)
		{
			conquestData.rankId = conquestData.updateId;
		}
	}

	/// <summary>
	/// Reads the separate woodListCount, goldListCount and conWinListCount values instead of list
	/// lengths, and only switches badges on.
	/// </summary>
	private void GetTreasureHint()
	{
		int woodNum = GlobalData.ConqMng.woodListCount;
		int glodNum = GlobalData.ConqMng.goldListCount;
		int winNum = GlobalData.ConqMng.conWinListCount;
		if (woodNum >= 2)
		{
			woodCount.text = woodNum.ToString();
			woodHint.gameObject.SetActive(true);
		}
		if (glodNum >= 2)
		{
			goldCount.text = glodNum.ToString();
			goldHint.gameObject.SetActive(true);
		}
		if (winNum >= 2)
		{
			conWinCount.text = winNum.ToString();
			conWinHint.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Lights the first star count sprites. For example, 3 lights indexes 0 to 2 and leaves 3 and 4
	/// dim; 0 lights none.
	/// </summary>
	private void updateStar(int star)
	{
		for (int i = 0; i < spriteStars.Count; i++)
		{
			bool active = star - 1 >= i;
			spriteStars[i].spriteName = active ? "icon_paiweisai-xingxing2" : "icon_paiweisai-xingxing";
		}
	}

	/// <summary>
	/// star is the number of stars gained and index the old count. The effect is created once, then
	/// re-parented under each new star in turn, with 2.5 seconds before the first and about 1.95
	/// seconds per star.
	/// </summary>
	private IEnumerator playStarEffect(int star, int index)
	{
		if (effectStar == null)
		{
			effectStar = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_duanweixing", texureBg.gameObject);
			effectStar.transform.localScale = Vector3.one;
			effectStar.transform.localPosition = new Vector3(0f, 10f, 0f);
			effectStar.SetActive(false);
		}
		yield return new WaitForSeconds(2.5f);
		AudioManager.Play(AudioEnum.Audio_Up_Start);
		for (int i = 1; i <= star; i++)
		{
			// index - 1 + i walks forward from the old count: with index 2 and i 1, 2, this visits
			// spriteStars[2] and spriteStars[3].
			UISprite sprite = spriteStars[index - 1 + i];
			effectStar.SetActive(false);
			effectStar.transform.parent = sprite.gameObject.transform;
			effectStar.transform.localPosition = Vector3.zero;
			effectStar.transform.localScale = Vector3.one;
			effectStar.SetActive(true);
			yield return new WaitForSeconds(1.35f);
			sprite.spriteName = "icon_paiweisai-xingxing2";
			sprite.gameObject.SetActive(true);
			yield return new WaitForSeconds(0.6f);
		}
		yield return 0;
		// The effect stays parented to the last star after hiding; later calls re-parent it again.
		effectStar.SetActive(false);
	}

	/// <summary>
	/// Loads the icon of rankId's record, so during UpdateView it shows the previous rank until a
	/// coroutine replaces it.
	/// </summary>
	private void updateIcon()
	{
		ConquestVo rankVo = conquestData.GetVoById(conquestData.rankId);
		if (rankVo == null)
		{
			return;
		}
		loadTexture(distanceIcon, rankVo.Icon);
	}

	/// <summary>
	/// Called only for the top distance, through StarShow.
	/// </summary>
	private void resetStar()
	{
		for (int i = 0; i < spriteStars.Count; i++)
		{
			spriteStars[i].spriteName = string.Empty;
		}
	}

	/// <summary>
	/// The rise animation starts after 2.2 seconds and the new icon and info appear 2.35 seconds
	/// later. The cards panel opens only when IsUpdateGrade is set.
	/// </summary>
	private IEnumerator upEffect(ConquestVo data)
	{
		yield return new WaitForSeconds(2.2f);
		AudioManager.Play(AudioEnum.Audio_Up_Distance);
		disctanceInToModel.index = 1;
		disctanceInToModel.PlayAinmationState(1);
		yield return new WaitForSeconds(2.35f);
		loadTexture(distanceIcon, data.Icon);
		distanceInfo.text = data.Info;
		if (GlobalData.ConqMng.IsUpdateGrade)
		{
			ConquestCardsPanel cardsPanel = WindowStack.Instance.OpenWindow(WindowResId.ConquestCardsPanel, conquestPanel) as ConquestCardsPanel;
			int showGrade = GlobalData.ConqMng.MyMaxGrade;
			cardsPanel.ShowPanel(showGrade);
		}
	}

	/// <summary>
	/// Mirrors upEffect with state 2 and its own delays, and never opens the cards panel.
	/// </summary>
	private IEnumerator downEffect(ConquestVo data)
	{
		yield return new WaitForSeconds(2.4f);
		AudioManager.Play(AudioEnum.Audio_Down_Distance);
		disctanceInToModel.index = 2;
		disctanceInToModel.PlayAinmationState(2);
		yield return new WaitForSeconds(2.5f);
		loadTexture(distanceIcon, data.Icon);
		distanceInfo.text = data.Info;
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Runs as GlobalData.StartFightFun when the lineup starts. An empty deck stops here with an
	/// error, and onMatchStart is not reached.
	/// </summary>
	private void fightCallFun()
	{
		if (GlobalData.Strategosvo.CurrentStrategos.CardsNumber == 0)
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_ConquestViewControl_5"));
			return;
		}
		onMatchStart();
	}

	/// <summary>
	/// Builds the path from the icon id, so icon 12 loads "Texture/Conquest/12".
	/// </summary>
	private void loadTexture(UITexture uiTex, int iconId)
	{
		TextureProxy.SetProxyTexture(uiTex, "Texture/Conquest/" + iconId);
	}
		

	/// <summary>
	/// Reads AddTreasureList only after the delay and captures its length once. Each entry starts
	/// its own coroutine, so several box effects run side by side.
	/// </summary>
	private IEnumerator ShowTreasureState(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		List<int> listCount = GlobalData.ConqMng.AddTreasureList;
		int i = 0, n = listCount.Count;
		while (i < n)
		{
			StartCoroutine(PlayTreasureEffect(listCount[i]));
			i++;
		}
	}

	/// <summary>
	/// Types 0, 1 and 3 have effects; type 2 and any other value fall to default and play nothing.
	/// </summary>
	private IEnumerator PlayTreasureEffect(int treasureType)
	{
		yield return new WaitForSeconds(0.01f);
		switch (treasureType)
		{
			case 0:
				StartCoroutine(PlayWoodEffect());
				break;
			case 1:
				StartCoroutine(PlayGlodEffect());
				break;
			case 3:
				StartCoroutine(PlayWinEffect());
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// The pending count is read before the animation, and the badge updates 1.2 seconds later with
	/// that count. The effect is created once under texureBg and reused.
	/// </summary>
	private IEnumerator PlayWoodEffect()
	{
		yield return new WaitForSeconds(0.01f);
		int count = GlobalData.ConqMng.woodTreasureList.curList.Count;
		if (flyWoodStar == null)
		{
			flyWoodStar = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_box_muhuode", texureBg.gameObject);
			flyWoodStar.SetActive(false);
		}
		yield return new WaitForSeconds(0.2f);
		flyWoodStar.SetActive(true);
		yield return new WaitForSeconds(1f);
		// Through GetHintState the badge can only be turned on, never off.
		GetHintState(count, woodHint, woodCount);
		woodTreasureModel.index = 2;
		woodTreasureModel.PlayAnimationState(2);
		yield return new WaitForSeconds(0.3f);
		flyWoodStar.SetActive(false);
	}

	/// <summary>
	/// Same sequence as PlayWoodEffect, for the gold box with its own effect and a 1.2-second wait
	/// before the badge.
	/// </summary>
	private IEnumerator PlayGlodEffect()
	{
		yield return new WaitForSeconds(0.01f);
		int count = GlobalData.ConqMng.goldTreasureList.curList.Count;
		if (flyGoldStar == null)
		{
			flyGoldStar = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_box_jinghuode", texureBg.gameObject);
			flyGoldStar.SetActive(false);
		}
		yield return new WaitForSeconds(0.2f);
		flyGoldStar.SetActive(true);
		yield return new WaitForSeconds(1.2f);
		GetHintState(count, goldHint, goldCount);
		glodTreasureModel.index = 2;
		glodTreasureModel.PlayAnimationState(2);
		yield return new WaitForSeconds(0.3f);
		flyGoldStar.SetActive(false);
	}

	/// <summary>
	/// The consecutive-win effect is parented to winIconObj instead of texureBg. After the badge,
	/// state 2 with type 0 and then state 1 with type 1 are requested back to back in the same
	/// frame.
	/// </summary>
	private IEnumerator PlayWinEffect()
	{
		yield return new WaitForSeconds(0.01f);
		int count = GlobalData.ConqMng.conWinTreasureList.curList.Count;
		if (flyWinStar == null)
		{
			flyWinStar = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_box_lianshengxz", winIconObj);
			flyWinStar.SetActive(false);
		}
		yield return new WaitForSeconds(0.2f);
		flyWinStar.SetActive(true);
		yield return new WaitForSeconds(1.3f);
		GetHintState(count, conWinHint, conWinCount);
		conWinTreasureModel.index = 2;
		conWinTreasureModel.type = 0;
		conWinTreasureModel.PlayAnimationState(2, 0);
		conWinTreasureModel.index = 1;
		conWinTreasureModel.type = 1;
		conWinTreasureModel.PlayAnimationState(1, 1);
		yield return new WaitForSeconds(0.3f);
		flyWinStar.SetActive(false);
	}

	/// <summary>
	/// Shows the count only for two or more; below that it leaves the badge as it was.
	/// </summary>
	private void GetHintState(int count, UISprite spriteObj, UILabel labelTex)
	{
		if (count >= 2)
		{
			labelTex.text = count.ToString();
			spriteObj.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Opens the reward panel with this view attached, then re-reads the remaining wood list. Two
	/// or more pending shows a badge with the count, one hides the badge but keeps state 1, and
	/// zero hides it and plays state 0.
	/// </summary>
	private void UpdateWoodTreasureData(C2006_GC_RECEIVE_WOOD_TREASURE data)
	{
		RewardList[] rewardList = data.rewardList;
		ConquestOpenTreasurePanel openTreasurePanel = WindowStack.Instance.OpenWindow(WindowResId.ConquestOpenTreasurePanel, conquestPanel) as ConquestOpenTreasurePanel;
		openTreasurePanel.conquestViewControl = this;
		openTreasurePanel.SetTreasureData(TreasureEnum.WOOD_TREASURE, rewardList);
		int woodNum = GlobalData.ConqMng.woodTreasureList.curList.Count;
		if (woodNum > 0)
		{
			if (woodNum >= 2)
			{
				this.woodCount.text = woodNum.ToString();
				this.woodHint.gameObject.SetActive(true);
			}
			else
			{
				this.woodHint.gameObject.SetActive(false);
			}
			woodTreasureModel.index = 1;
			woodTreasureModel.PlayAnimationState(1);
		}
		else
		{
			this.woodHint.gameObject.SetActive(false);
			woodTreasureModel.index = 0;
			woodTreasureModel.PlayAnimationState(0);
		}
	}

	/// <summary>
	/// Same flow as UpdateWoodTreasureData, applied to the gold list, badge and model.
	/// </summary>
	private void UpdateGoldTreasureData(C2006_GC_RECEIVE_GOLD_TREASURE data)
	{
		RewardList[] rewardList = data.rewardList;
		ConquestOpenTreasurePanel openTreasurePanel = WindowStack.Instance.OpenWindow(WindowResId.ConquestOpenTreasurePanel, conquestPanel) as ConquestOpenTreasurePanel;
		openTreasurePanel.conquestViewControl = this;
		openTreasurePanel.SetTreasureData(TreasureEnum.GLOD_TREASURE, rewardList);
		int glodNum = GlobalData.ConqMng.goldTreasureList.curList.Count;
		if (glodNum > 0)
		{
			if (glodNum >= 2)
			{
				this.goldCount.text = glodNum.ToString();
				this.goldHint.gameObject.SetActive(true);
			}
			else
			{
				this.goldHint.gameObject.SetActive(false);
			}
			glodTreasureModel.index = 1;
			glodTreasureModel.PlayAnimationState(1);
		}
		else
		{
			this.goldHint.gameObject.SetActive(false);
			glodTreasureModel.index = 0;
			glodTreasureModel.PlayAnimationState(0);
		}
	}

	/// <summary>
	/// InitCountDownState runs first, so an empty countdown list restarts the clock before the
	/// reward panel opens. The box always returns to state 0 here.
	/// </summary>
	private void UpdateTimerTreasureData(C2006_GC_RECEIVE_COUNTDOWN_TREASURE data)
	{
		InitCountDownState();
		RewardList[] rewardList = data.rewardList;
		ConquestOpenTreasurePanel openTreasurePanel = WindowStack.Instance.OpenWindow(WindowResId.ConquestOpenTreasurePanel, conquestPanel) as ConquestOpenTreasurePanel;
		openTreasurePanel.conquestViewControl = this;
		openTreasurePanel.SetTreasureData(TreasureEnum.COUNTDOWN_TREASURE, rewardList);
		timerTreasureModel.index = 0;
		timerTreasureModel.PlayAnimationState(0);
	}

	/// <summary>
	/// State 0 type 0 is requested first and then overridden by state 1 when boxes remain.
	/// InitOtherShow then refreshes the progress text and the glow for nextCwNum.
	/// </summary>
	private void UpdateWinTreasureData(C2006_GC_RECEIVE_C_WIN_TREASURE data)
	{
		RewardList[] rewardList = data.rewardList;
		ConquestOpenTreasurePanel openTreasurePanel = WindowStack.Instance.OpenWindow(WindowResId.ConquestOpenTreasurePanel, conquestPanel) as ConquestOpenTreasurePanel;
		openTreasurePanel.conquestViewControl = this;
		openTreasurePanel.SetTreasureData(TreasureEnum.CWIN_TREASURE, rewardList);
		int winNum = GlobalData.ConqMng.conWinTreasureList.curList.Count;
		conWinTreasureModel.index = 0;
		conWinTreasureModel.type = 0;
		conWinTreasureModel.PlayAnimationState(0, 0);
		if (winNum > 0)
		{
			if (winNum >= 2)
			{
				this.conWinCount.text = winNum.ToString();
				this.conWinHint.gameObject.SetActive(true);
			}
			else
			{
				this.conWinHint.gameObject.SetActive(false);
			}
			conWinTreasureModel.index = 1;
			conWinTreasureModel.type = 0;
			conWinTreasureModel.PlayAnimationState(1, 0);
		}
		else
		{
			conWinTreasureModel.index = 0;
			conWinTreasureModel.type = 0;
			conWinTreasureModel.PlayAnimationState(0, 0);
		}
		InitOtherShow();
	}

	/// <summary>
	/// Handler for RESET_COUNT_DOWN. A pending box hides the timer and shows state 1; an empty list
	/// restarts the countdown, shows the timer text and plays state 0.
	/// </summary>
	private void UpdateCountDown()
	{
		int count = GlobalData.ConqMng.timerTreasureList.Count;
		if (count > 0)
		{
			timerTex.gameObject.SetActive(false);
			timerTreasureModel.index = 1;
			timerTreasureModel.PlayAnimationState(1);
		}
		else
		{
			InitCountDownState();
			timerTex.gameObject.SetActive(true);
			timerTreasureModel.index = 0;
			timerTreasureModel.PlayAnimationState(0);
		}
	}

	/// <summary>
	/// Handler for PUSH_WOOD_CD: restarts both wood clocks from the latest woodResetTime and
	/// woodCDTime.
	/// </summary>
	private void UpdatePushTime()
	{
		TimerWood();
		TimerCdWood();
	}

	/// <summary>
	/// Handler for PUSH_WIN_CD: restarts winClock from the latest cwtbResetTime.
	/// </summary>
	private void UpdatePushWinTime()
	{
		TimerWin();
	}
}

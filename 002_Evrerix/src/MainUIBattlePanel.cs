/*
 * Runs the battle screen: it builds the hand, provision, skill, right-side and quick-chat
 * sub-panels and plays the tweens that show and hide the battle UI. Initialize must run first,
 * because it finds every child object and subscribes to three Messenger events. A scene-hide event
 * unfolds the hidden tween holders, SHOW_BATTLE_UI slides the three main containers in and
 * announces the player's model id, and HIDE_BATTLE_UI hides the containers and moves them back off
 * screen. Dispose removes the listeners and the general model, and OnDestroy disposes the
 * sub-panels so they stop handling events.
 */
using System.Collections;
using System.Collections.Generic;
using Civil.Const;
/// <summary>
/// 主界面Battle界面
/// </summary>
using UnityEngine;
using System;
using System.Collections.Generic;

using Object = UnityEngine.Object;

public class MainUIBattlePanel : WindowControl
{
	public MainUIGeneralModel mainUIGeneralModel;
	public MainUIButtomCardListPanel mainUIButtomCardListPanel;
    public MainUIButtomProvision mainUIButtomProvision;
    public MainUISkillPanel mainUISkillPanel;
    public MainUIRightPvePanel mainUIRightPvePanel;
    private MainUIQuickChatPanel mainUIQuickChatPanel;
    public UIButton surrender_btn;
	private GameObject topMission;
	private GameObject topInfo;
	private GameObject buttomCon;

	private TweenPosition buttomMenuPosition;
	private TweenPosition rightPvpPosition;
	private TweenPosition topLeftGameInfoPosition;
	private TweenPosition topRightPosition;

	/// <summary>
	/// Every Find result here is used without a null check, so each named child must exist in the
	/// prefab. Each sub-panel is wrapped and then initialized right away, so its listeners are
	/// active before any battle event arrives.
	/// </summary>
	public override void Initialize()
	{
        surrender_btn = Find("Button_Surrender") as UIButton;
        UIEventListener.Get(surrender_btn.gameObject).onClick = this.SurrenderClick; 
        
        topMission = Find("TopRight") as GameObject;
		topInfo = Find ("TopLeftGameInfo") as GameObject;
		buttomCon = Find ("ButtomMenu") as GameObject;

		buttomMenuPosition = Find ("buttomMenuPosition") as TweenPosition;
		rightPvpPosition = Find ("rightPvpPosition") as TweenPosition;
		topLeftGameInfoPosition = Find ("topLeftGameInfoPosition") as TweenPosition;
		topRightPosition = Find ("tipRightPosition") as TweenPosition;

		UITexture texture = Find("MainUIGeneralModel") as UITexture;
        (Find("lblSurrender") as UILabel).text = LS.Str("ex_zhandou_touxiang");
        (Find("lblEmeny") as UILabel).text = LS.Str("battle_di");
        // The general model is rendered into the MainUIGeneralModel texture at 512x512. Dispose
        // hands it back to WindowModelManager.
        this.mainUIGeneralModel = WindowModelManager.GetInstance().AddModel<MainUIGeneralModel>(texture, 512, 512, 2);
        this.mainUIButtomCardListPanel = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUIButtomCardListPanel>(this.Find("MainUIButtomCardListPanel") as GameObject);
		this.mainUIButtomCardListPanel.Initialize();
        this.mainUIButtomProvision = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUIButtomProvision>(this.Find("MainUIButtomProvision") as GameObject);
        this.mainUIButtomProvision.Initialize();
        mainUISkillPanel = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUISkillPanel>(Find("MainUISkillPanel") as GameObject);
        mainUISkillPanel.Initialize();

        mainUIRightPvePanel = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUIRightPvePanel>(Find("RightPvp") as GameObject);
        mainUIRightPvePanel.Initialize();

        var quickgo = Find("QuickChatPanel") as GameObject;
        quickgo.SetActive(true);
        mainUIQuickChatPanel = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<MainUIQuickChatPanel>(quickgo);
        mainUIQuickChatPanel.Initialize();

        // All four tween holders start inactive and stay hidden until OnBattleStart unfolds them.
        buttomMenuPosition.gameObject.SetActive(false);
		rightPvpPosition.gameObject.SetActive (false);
		topLeftGameInfoPosition.gameObject.SetActive (false);
		topRightPosition.gameObject.SetActive (false);
        
		Messenger.AddListener(GameEvent.SCENE_BEFORE_HIDE.ToString(), OnBattleStart);
        Messenger.AddListener(BattleEvent.SHOW_BATTLE_UI.ToString(), OnShowBattleUI);
        Messenger.AddListener(BattleEvent.HIDE_BATTLE_UI.ToString(), OnHideBattleUI);
	}

	/// <summary>
	/// Runs on SCENE_BEFORE_HIDE and unfolds the hidden tween holders.
	/// </summary>
	private void OnBattleStart () {

        bool isPve = GlobalData.SceneVo.IsPvPBattle();

        UnfoldUIEffect();

    }

    private void SurrenderClick(GameObject obj)
    {
        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("file_cs_BattleUI_1"), OnSurrenderConfirm, OnSurrenderCancel);
    }

    void OnSurrenderConfirm()
    {
        Messenger.Broadcast(BattleEvent.SURRENDER.ToString());
    }

    void OnSurrenderCancel()
    {
    }

    /// <summary>
    /// Only the first hide waits 0.5 s, in DelayHideBattleUI, before hiding. Every later hide
    /// happens at once.
    /// </summary>
    private void OnHideBattleUI()
    {
        if (isFirst)
        {
            isFirst = false;
            StartCoroutine(DelayHideBattleUI());
        }
        else
        {
            HideBattleUI();
        }
    }

    /// <summary>
    /// The containers are deactivated first and then moved off screen over 0.5 s: the top-left info
    /// goes to x = -400, the mission panel to y = 200 and the bottom menu to y = -300.
    /// </summary>
    private void HideBattleUI()
    {
        topInfo.SetActive(false);
        topMission.SetActive(false);
        buttomCon.SetActive(false);

        LeanTween.moveLocalX(topInfo, -400f, 0.5f);
        LeanTween.moveLocalY(topMission, 200f, 0.5f);
        LeanTween.moveLocalY(buttomCon, -300f, 0.5f);
    }

    private bool isFirst = true;
    IEnumerator DelayHideBattleUI()
    {
        yield return new WaitForSeconds(0.5f);
        HideBattleUI();
    }

    private void OnShowBattleUI()
    {
        topInfo.SetActive(true);
        topMission.SetActive(true);
        buttomCon.SetActive(true);

        // 704201 is used when there is no strategos data or MainStrategos is 0. Otherwise the
        // current strategos' model id is sent with START_BATTLE_UI.
        int playerStrategosModleId = 704201;
        //sample strategos data
        if (GlobalData.Strategosvo != null && GlobalData.Strategosvo.MainStrategos != 0)
        {
            playerStrategosModleId = GlobalData.Strategosvo.CurrentStrategos.BaseData.Model;
        }
        Debug.Log("-----OnShowBattleUI strategos id " + playerStrategosModleId);

        Messenger.Broadcast(BattleEvent.START_BATTLE_UI.ToString(), playerStrategosModleId);

        // Each container's TweenPosition is rewound with ResetToBeginning before PlayForward, so
        // the slide-in replays from its start on every show. When a slide finishes, the container
        // is moved to layer 8.
        TweenPosition pos = topInfo.GetComponent<TweenPosition>();
		pos.ResetToBeginning ();
        pos.SetOnFinished(delegate { NGUITools.SetLayer(topInfo.gameObject, 8); });
        pos.PlayForward();

		pos = topMission.GetComponent<TweenPosition>();
		pos.ResetToBeginning ();
		pos.SetOnFinished(delegate { NGUITools.SetLayer(topMission.gameObject, 8); });
		pos.PlayForward();

		pos = buttomCon.GetComponent<TweenPosition>();
		pos.ResetToBeginning ();
        pos.SetOnFinished(delegate { NGUITools.SetLayer(buttomCon.gameObject, 8); }) ;
		pos.PlayForward();
    }

    /// <summary>
    /// Only the bottom menu and the top-left holders are activated here. The right PvP and
    /// top-right tweens are enabled but stay inactive unless something else activates them.
    /// </summary>
    private void UnfoldUIEffect() {
        buttomMenuPosition.gameObject.SetActive (true);
		topLeftGameInfoPosition.gameObject.SetActive (true);

		buttomMenuPosition.enabled = true;
		rightPvpPosition.enabled = true;
		topLeftGameInfoPosition.enabled = true;
		topRightPosition.enabled = true;
    }

    /// <summary>
    /// The parts remove their own listeners in their own Dispose, which runs when the battle UI goes, so a left
    /// battle's hand, skills and clock no longer take the next battle's events.
    /// </summary>
    protected override void OnDestroy()
    {
        // The (object) cast compares the plain reference and not Unity's overloaded equality. A
        // part whose native object is already destroyed is therefore still disposed and its
        // listeners removed, and only parts that were never assigned are skipped.
        foreach (WindowControl part in new WindowControl[] { mainUIButtomCardListPanel, mainUIButtomProvision, mainUISkillPanel, mainUIRightPvePanel, mainUIQuickChatPanel })
            if ((object)part != null)
                part.Dispose();
    }

	/// <summary>
	/// Removes the same three listeners that Initialize added, so a later battle panel does not
	/// fire on this one.
	/// </summary>
	public override void Dispose()
    {
        Messenger.RemoveListener(GameEvent.SCENE_BEFORE_HIDE.ToString(), OnBattleStart);
        Messenger.RemoveListener(BattleEvent.SHOW_BATTLE_UI.ToString(), OnShowBattleUI);
        Messenger.RemoveListener(BattleEvent.HIDE_BATTLE_UI.ToString(), OnHideBattleUI);
	    WindowModelManager.GetInstance().RemoveModel(mainUIGeneralModel);
    }
}

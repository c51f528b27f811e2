/*
 * Runs the entry window for diamond digging. It shows either the remaining free attempts or a
 * cooldown countdown, and lets the player start the digging battle. Show sends the system-info
 * request. UpdateInfo, subscribed to UPDATE_DIAMOND_INFO, reads GlobalData.ScoopDiamondVo and sets
 * the label and the Enter button's collider and state. Entering stores EnterBattle as the
 * start-fight callback and opens the lineup window. EnterBattle sends the battle request and
 * records this panel as LastSceneWindow. Dispose removes the message listener and the window
 * model.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class ScoopDiamondPanel : JallavanDialogBase
{
    /// <summary>
    /// UpdateInfo copies userTimes, freeTimes and lastTime from ScoopDiamondVo; lastTime holds the
    /// attempts left.
    /// </summary>
    int userTimes = 0;
    int freeTimes = 0;
    int lastTime = 0;
    /// <summary>
    /// True only while the Enter button is enabled, meaning UpdateInfo or OnFinshCD found no
    /// running cooldown. OnButtonEnter requires it to be true.
    /// </summary>
    bool isCdTime = false;
    UIButton buttonClose;
    UIButton buttonEnter;
    GameObject effectObj;
    GameObject textureBg0;
    UITexture textureBg1;
    UILabel labelTimes;
    Clock clockCdTime;
    ReplaceWindowModel model;

    protected override void Initialize()
    {
        base.Initialize();
        buttonClose = Find("btnClose") as UIButton;
        buttonEnter = Find("btnEnter") as UIButton;
        textureBg0 = Find("goBg0") as GameObject;
        textureBg1 = Find("goBg1") as UITexture;
        labelTimes = Find("lblTimes") as UILabel;
        (Find("lblTitle") as UILabel).text = LS.Str("scoopdiamond_title");
        (Find("lblEnter") as UILabel).text = LS.Str("scoopdiamond_enter");
        (Find("lblHint") as UILabel).text = LS.Str("scoopdiamond_hint");

        // The Clock drives the cooldown text on the same label that otherwise shows the attempt
        // count.
        clockCdTime = NGUITools.AddMissingComponent<Clock>(labelTimes.gameObject);

        StartCoroutine(PlayEffect());

        UIEventListener.Get(buttonClose.gameObject).onClick += OnButtonClose;
        UIEventListener.Get(buttonEnter.gameObject).onClick += OnButtonEnter;
        Messenger.AddListener(ScoopDiamondEvent.UPDATE_DIAMOND_INFO.ToString(), UpdateInfo);
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(ScoopDiamondEvent.UPDATE_DIAMOND_INFO.ToString(), UpdateInfo);
        WindowModelManager.GetInstance().RemoveModel(model);
    }

    protected override void Show()
    {
        base.Show();
        ScoopDiamondModel.Instance.CG_BATTLE_DIGDIAMOND_SYSTEM();
    }

    IEnumerator PlayEffect()
    {
        if (effectObj == null)
        {
            effectObj = ResourceLoader.Instantiate("Effects/YT_pre/Effect_kuangdong", textureBg0.gameObject);
            effectObj.gameObject.SetActive(false);
        }

        effectObj.SetActive(true);

        // The model is rendered into textureBg1 at 512x512, and Dispose removes it through
        // WindowModelManager.
        model = WindowModelManager.GetInstance().AddModel<ReplaceWindowModel>(textureBg1, 512, 512, 2);
        model.SetReplaceModelPath("Models/General/800009");

        yield return null;
    }

    void ColseEffect()
    {
        if(effectObj != null)
        {
            effectObj.SetActive(false);
        }

    }

    void UpdateInfo()
    {
        userTimes = GlobalData.ScoopDiamondVo.Times;
        freeTimes = GlobalData.ScoopDiamondVo.FreeTimes;
        lastTime = freeTimes - userTimes;
        // CDTimes is divided by 1000 and truncated, so 65500 gives 65. The countdown below then
        // starts from cdTime + 1, which is 66.
        long cdTime = (long)(GlobalData.ScoopDiamondVo.CDTimes / 1000);

        if (cdTime > 0)
        {
            isCdTime = false;
            clockCdTime.CountDown(CDTimer, cdTime + 1);
            clockCdTime.OnFinish = OnFinshCD;
            buttonEnter.GetComponent<Collider>().enabled = false;
            buttonEnter.SetState(UIButtonColor.State.Disabled, true);
        }
        else
        {
            // With no cooldown, the button is enabled only when attempts remain; otherwise the
            // label shows the used-up text in red.
            if (lastTime > 0)
            {
                isCdTime = true;
                labelTimes.text = "(" + Util.Instance.GetStringColor(lastTime.ToString(), ColorType.Green) + "/" + freeTimes + ")";
                buttonEnter.GetComponent<Collider>().enabled = true;
                buttonEnter.SetState(UIButtonColor.State.Normal, true);
            }
            else
            {
                isCdTime = false;
                string str = LS.Str("yiji_cishuyongwan");
                labelTimes.text = Util.Instance.GetStringColor(str, ColorType.Red);
                buttonEnter.GetComponent<Collider>().enabled = false;
                buttonEnter.SetState(UIButtonColor.State.Disabled, true);
            }
        }
    }

    void CDTimer(long val)
    {
        string str = GameUtils.GetStringHourTime((int)val, 2);
        labelTimes.text = Util.Instance.GetStringColor(str, ColorType.Red);
    }

    void OnFinshCD()
    {
        // Re-enables the button after the cooldown; OnButtonEnter still checks lastTime > 0 before
        // entering battle.
        isCdTime = true;
        labelTimes.text = "(" + Util.Instance.GetStringColor(lastTime.ToString(), ColorType.Green) + "/" + freeTimes + ")";
        buttonEnter.GetComponent<Collider>().enabled = true;
        buttonEnter.SetState(UIButtonColor.State.Normal, true);
    }

    void OnButtonClose(GameObject go)
    {
        ColseEffect();
        base.Close();
    }

    void OnButtonEnter(GameObject go)
    {
        // Continues only when CheckBtnIsClick(0.5f) returns true.
        bool isClick = SingletonMono<GameBehaviourUtils>.Instance.CheckBtnIsClick(0.5f);
        if (!isClick)
        {
            return;
        }
        if (lastTime > 0 && isCdTime)
        {
            OnEnterFight();
        }
    }

    void OnEnterFight()
    {
        // EnterBattle is not called here. It is stored in GlobalData.StartFightFun, and the battle
        // type is set, before the lineup window opens.
        GlobalData.StartFightFun = EnterBattle;
        GameCommonValue.Battle = BattleType.ForDiamond;
        WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel, null, false);
    }

    void EnterBattle()
    {
        ScoopDiamondModel.Instance.CG_BATTLE_DIGDIAMOND();
        // While LastSceneWindow is set, RechargeGiftSmallPanel's Update does not open the gift
        // panel.
        ApplicationGlobal.gameController.LastSceneWindow = WindowResId.ScoopDiamondPanel;
    }
}

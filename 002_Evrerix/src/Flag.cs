/*
 * Drives one fort entry in a fort list. Awake caches the child widgets and wires the click
 * handlers. SetData then fills the entry and keeps the FortData in fortData, which SetSelectState
 * and both button handlers read, so SetData must run before the entry is selected or its buttons
 * are pressed. Selecting the entry slides in a button row; the fight and sweep buttons are tinted
 * to match the lock and star checks their handlers make, and a shortage of power turns either
 * action into a purchase prompt. showStarEffect animates the stars earned after a fight.
 */
using Assets.Scripts.Common.Component;
using Assets.Scripts.Common.Managers;
using Assets.Scripts.Common.ResourceManager;
using Assets.Scripts.Model;
using Assets.Scripts.Model.PlayerModel;
using Assets.Scripts.UI.Window;
using Assets.Scripts.UI.Window.Type;
using Civil.CommonItem;
using Config;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MogoEngine.Events;
using MogoEngine.Mgrs;
using Assets.Scripts.UI.Window.Resource;
using Assets.Scripts.UI.Window.Widget;
using Assets.Scripts.Common.Component.UI.GUIStyle;
using Assets.Scripts.utils;
using Assets.Scripts.Model.Common;
using Assets.Scripts.UI.Window.Widget.FestivalActivityModule;
using Assets.scripts.Common.Managers.PromptManager.AlertManager.Interface;



public class Flag : MonoBehaviour
{
    /// <summary>
    /// Set from fort.id in SetData and broadcast when the entry itself is clicked.
    /// </summary>
    public int Id;

    private UILabel labelName;
    private UITexture spriteIcon;
    private GameObject spriteSelect;
    private UILabel labelTip;
    private UISprite spriteTip;
    private UILabel labelPower;
    private GameObject maskGo;
    private GameObject effectStar;
    private Transform containerBtn;
    private GameObject fightBtn;
    private GameObject sweepBtn1;
    private GameObject sweepBtn5;
    private UISprite spriteFight;
    private UISprite spriteSweep1;
    private UISprite spriteSweep5;

    private UILabel spriteFight_label;
    private UILabel spriteSweep1_label;
    private UILabel spriteSweep5_label;

    /// <summary>
    /// Holds the three star sprites; black means unlit and white means earned.
    /// </summary>
    private List<UISprite> stars = new List<UISprite>();
    private List<UISprite> starsList = new List<UISprite>();
    private List<OutputItem> items = new List<OutputItem>();
    /// <summary>
    /// Not read by any of the methods below.
    /// </summary>
    public float timeV = 0.3f;
    /// <summary>
    /// Hidden position of the button row, set in Awake; HideButtons snaps the row here.
    /// </summary>
    private Vector3 vect_down;

    private FortData fortData;

    void Awake()
    {
        spriteIcon = transform.FindChild("Sprite_Icon").GetComponent<UITexture>();
        labelName = transform.FindChild("Sprite_Bg3/Label").GetComponent<UILabel>();
        spriteSelect = transform.FindChild("Sprite_Select").gameObject;
        spriteSelect.SetActive(false);
        labelPower = transform.FindChild("LabelPower").GetComponent<UILabel>();
        maskGo = transform.FindChild("SpriteMask").gameObject;
        containerBtn = transform.FindChild("ContainerBtn");
        labelTip = containerBtn.FindChild("LabelTip").GetComponent<UILabel>();
        spriteTip = containerBtn.FindChild("SpriteIcon").GetComponent<UISprite>();

        fightBtn = containerBtn.transform.FindChild("Button_Fight").gameObject;
        sweepBtn1 = containerBtn.transform.FindChild("Button_Sweep1").gameObject;
        sweepBtn5 = containerBtn.transform.FindChild("Button_Sweep5").gameObject;
        spriteFight = fightBtn.transform.FindChild("Background").GetComponent<UISprite>();
        spriteSweep1 = sweepBtn1.transform.FindChild("Background").GetComponent<UISprite>();
        spriteSweep5 = sweepBtn5.transform.FindChild("Background").GetComponent<UISprite>();

        spriteFight_label = containerBtn.transform.Find("Button_Fight/Label").GetComponent<UILabel>();
        spriteFight_label.text = LS.Str("cruciata_fighting");

        spriteSweep1_label = containerBtn.transform.Find("Button_Sweep1/Label").GetComponent<UILabel>();
        spriteSweep1_label.text = LS.Str("cruciata_wipe_out_one");

        spriteSweep5_label = containerBtn.transform.Find("Button_Sweep5/Label").GetComponent<UILabel>();
        spriteSweep5_label.text = LS.Str("cruciata_wipe_out_five");

        maskGo.SetActive(false);
        labelPower.gameObject.SetActive(false);
        labelTip.gameObject.SetActive(false);
        spriteTip.gameObject.SetActive(false);

        // The three stars start unlit (black) until SetData or showStar whitens them.
        for (int i = 1; i <= 3; i++)
        {
            var start = transform.FindChild("StarContainer/Sprite" + i).GetComponent<UISprite>();
            stars.Add(start);
            start.color = UnityEngine.Color.black;
        }

        // Each of the three output slots gets an OutputItem and stays hidden until SetData gives
        // it an output.
        for (int i = 1; i <= 3; i++)
        {
            GameObject itemGo = transform.FindChild("ItemContainer/Item" + i).gameObject;
            itemGo.AddComponent<OutputItem>();
            itemGo.SetActive(false);
            var item = itemGo.GetComponent<OutputItem>();
            items.Add(item);
        }

        vect_down = new Vector3(0, -350, 0);
        HideButtons();

        UIEventListener.Get(gameObject).onClick = OnFlagClick;
        UIEventListener.Get(fightBtn).onClick = fightBtnClick;
        UIEventListener.Get(sweepBtn1).onClick = sweepBtnClick;
        UIEventListener.Get(sweepBtn5).onClick = sweepBtnClick;
    }

    /// <summary>
    /// Sweeping is refused on a locked fort or one below three stars. Sweep-one costs fortData.cost
    /// and sweep-five costs five times that; checkPower must pass before the request is sent.
    /// </summary>
    private void sweepBtnClick(GameObject go)
    {
        if (fortData.state == FortState.LOCK)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_CruciataModule_3"));
            return;
        }

        if (fortData.star < 3)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_CruciataModule_4"));
            return;
        }

        if (go == sweepBtn1) { // 扫荡1此
            if (!checkPower(fortData.cost)) return;
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            
            CruciataModel.Instance.CG_SWEEP(fortData.id, 1);
        }
        else // 扫荡5此
        {
            // For example, a cost of 6 needs at least 30 current power here.
            if (!checkPower(fortData.cost*5)) return;

            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            
            CruciataModel.Instance.CG_SWEEP(fortData.id, 5);
        }
        
    }

    /// <summary>
    /// Only sets up the battle: the fight request itself is sent later by fightCallFun, through
    /// GlobalData.StartFightFun, after the lineup window is used.
    /// </summary>
    private void fightBtnClick(GameObject go)
    {
        if (fortData == null)
        {
            return;
        }
        if(fortData.state == FortState.LOCK)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_CruciataModule_3"));
            return;
        }

        // Ignores repeated clicks inside the 0.8 second window that CheckBtnIsClick checks.
        if (!SingletonMono<GameBehaviourUtils>.Instance.CheckBtnIsClick(0.8f))
        {
            return;
        }

        if (!checkPower(fortData.cost))
            return;

        GlobalData.StartFightFun = fightCallFun;
        GameCommonValue.Battle = BattleType.Battle_Cruciata;
        ApplicationGlobal.gameController.LastSceneWindow = WindowResId.CruciataPanel;

        WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel);
    }

    /// <summary>
    /// Returns true only when current power covers num. Otherwise it returns false at once and
    /// opens a purchase alert, so the calling action has to be retried after buying.
    /// </summary>
    private bool checkPower(int num) {
        bool b = false;
        int subPower = num - GlobalData.PlayerVo.CurrPower;

        if (subPower > 0)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            int allow =  GlobalData.PlayerVo.TotalPurchaseFatigueTime;
            int had = GlobalData.PlayerVo.RemainingPurchaseFatigueTime;
            
            // Worked example: with allow 5 and had 5, time is 1, so 1/3f + 1 floors to 1 and count
            // is 60. With time 24, 9 * 60 = 540 is capped at 500.
            int time = allow - had + 1;
            int count = Mathf.Min(  Mathf.FloorToInt((time / 3f) + 1) * 60, 500);
            ApplicationGlobal.alert.Alert.ShowTwoButtonWin(string.Format(LS.Str("file_cs_CruciataModule_6"), count), () => {
                // The alert's confirm callback checks diamonds against a fixed 60. Below that, a
                // second alert can open the no-power view; otherwise a ration purchase is sent to
                // the server.
                if (GlobalData.PlayerVo.diamond < 60)
                {
                    AudioManager.Play(AudioEnum.Audio_Tips_Window);
                    ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("file_cs_CruciataModule_7"), () =>
                    {
                        AudioManager.Play(AudioEnum.Audio_First_Window);
                        Messenger.Broadcast(ResourceTipEvent.OPEN_NOPOWER_VIEW.ToString());
                    });
                }
                else
                {
                    PlayerModel.Instance.CG_BUY_RATIONS();
                }
            });
            
        }
        else
        {
            b = true;
        }

        return b;
    }

    private void fightCallFun()
    {
        CruciataModel.Instance.CG_REQUEST_FIGHT(fortData.id);
    }

    private void OnFlagClick(GameObject obj)
    {
        Messenger.Broadcast<int>(CruciataEvent.SHOW_FIGHTBOARD.ToString(), Id);
    }

    /// <summary>
    /// Tweens the row up to local zero over 0.3 seconds, and skips the tween when the row is
    /// already there.
    /// </summary>
    public void ShowButtons()
    {
        if (containerBtn.localPosition.Equals(Vector3.zero))
        {
            return;
        }
        LeanTween.moveLocal(containerBtn.gameObject, Vector3.zero, 0.3f);
    }

    public void HideButtons()
    {
        containerBtn.localPosition = vect_down;
    }

    /// <summary>
    /// Fills the entry from the fort and keeps it for the handlers. The first fort.star stars are
    /// lit after all three are reset. Only the first three outputs are shown, because there are
    /// three item slots. The lock state picks the colour scheme, and the entry always ends up
    /// deselected.
    /// </summary>
    public void SetData(FortData fort, int index)
    {
        TextureProxy.SetProxyTexture(spriteIcon, "Texture/Cruciata/" + fort.icon);
        labelName.text = fort.name;
        Id = fort.id;
        fortData = fort;

        labelTip.text = LS.Str("file_cs_Flag_0") + fort.cost;
        labelPower.text = LS.Str("file_cs_Flag_1") + fort.power;

        resetStar();
        for (int i = 0; i < fort.star; i++)
        {
            var start = stars[i];
            start.color = UnityEngine.Color.white;
        }

        // The output key is the fort's output field converted to a string.
        OutputDataVO output = GlobalData.OutputDataMng.GetNewOutPut(fort.output.ToString());
        for (int i = 0, count = output.NewOwnLists.Count; i < count; i++)
        {
            if (i > 2)
                continue;
            var item = items[i];
            item.gameObject.SetActive(true);
            item.UpdateItem(output.NewOwnLists[i].outputid);
        }

        //显示背景
        if (fort.state == FortState.LOCK)
        {
            setBgState(false);
        }
        else
        {
            setBgState(true);
        }

        SetSelectState(false);
    }

    /// <summary>
    /// Animates the stars only when fort.isShowStar is false. currentFightFortId is cleared in
    /// every case, including a null fort.
    /// </summary>
    public void showStarEffect(FortData fort)
    {
        if (fort != null && !fort.isShowStar)
        {
            resetStar();
            StartCoroutine(showStar(fort.star));
        }
        GlobalData.CruciataVO.currentFightFortId = 0;
    }

    /// <summary>
    /// Creates the star effect once and reuses it for every star. With three stars the sequence
    /// takes 1 + 3 * (0.1 + 0.3) + 0.2 = 2.4 seconds. For each star, the effect plays first and the
    /// star is whitened 0.1 seconds later.
    /// </summary>
    private IEnumerator showStar(int count)
    {
        if (effectStar == null)
        {
            effectStar = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_UIHLxxshouji01");
            effectStar.SetActive(false);
        }

        yield return new WaitForSeconds(1);
        
        for (int i = 0; i < count; i++)
        {
            showEffect(stars[i].gameObject, effectStar);
            yield return new WaitForSeconds(0.1f);
            stars[i].color = Color.white;
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(0.2f);
		effectStar.SetActive(false);
        
    }

    private IEnumerator loadIcon(int iconId)
    {
        spriteIcon.gameObject.SetActive(false);
        yield return new WaitForEndOfFrame();
        spriteIcon.gameObject.SetActive(true);
    }

    /// <summary>
    /// A locked fort shows grey name and power text and a black icon and tip sprite; an open fort
    /// is white throughout.
    /// </summary>
    private void setBgState(bool isOpen)
    {
        var col = isOpen ? UnityEngine.Color.white : Assets.Scripts.utils.GameColorUtils.GrayColor;
        labelName.color = col;
        labelPower.color = col;
        col = isOpen ? UnityEngine.Color.white : Assets.Scripts.utils.GameColorUtils.BlackColor;
        spriteIcon.color = col;
        spriteTip.color = col;
    }

    /// <summary>
    /// Moves the button row in or out and toggles the selection frame and cost tip. The button
    /// tints follow the handlers' rules. A locked fort has all three buttons black. ALREADYGOT
    /// enables the sweep buttons only at three stars. Any other state allows fighting only. The
    /// tints are visual only, because the click handlers make their own checks.
    /// </summary>
    public void SetSelectState(bool isSelect)
    {
        if (isSelect)
        {
            ShowButtons();
        }
        else
        {
            HideButtons();
        }
        spriteSelect.SetActive(isSelect);
        labelTip.gameObject.SetActive(isSelect);
        spriteTip.gameObject.SetActive(isSelect);

        //设置各按钮状态
        if (fortData.state == FortState.LOCK)
        {
            spriteFight.color = spriteSweep1.color = spriteSweep5.color = UnityEngine.Color.black;
        }
        else if (fortData.state == FortState.ALREADYGOT)
        {
            spriteFight.color = UnityEngine.Color.white;
            if (fortData.star == 3)
            {
                spriteSweep1.color = spriteSweep5.color = UnityEngine.Color.white;
            }
            else {
                spriteSweep1.color = spriteSweep5.color = UnityEngine.Color.black;
            }
        }
        else
        {
            spriteSweep1.color = spriteSweep5.color = UnityEngine.Color.black;
            spriteFight.color = UnityEngine.Color.white;
        }
    }

    /// <summary>
    /// Moves the single shared effect under the given star and centres it at unit scale. It is
    /// deactivated first so that each star gets a fresh activation.
    /// </summary>
    private void showEffect(GameObject parentGo, GameObject effect)
    {
        effectStar.SetActive(false);
        effect.transform.parent = parentGo.transform;
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = Vector3.one;
        effect.SetActive(true);
    }

    private void resetStar() {
        for (int i = 0, count = stars.Count; i < count; i++)
        {
            var start = stars[i];
            start.color = UnityEngine.Color.black;
        }
    }
}

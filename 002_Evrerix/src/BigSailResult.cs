/*
 * Shows the result of a big sail fight. On Awake, and whenever the BigSailEvent_FightResult
 * message arrives, it reads the global fight result, switches between the win and lose layouts and
 * sets the conquest score. On a win it also lists the reward items. Init finds all widgets once
 * and runs again at the start of each public setter, so those setters also work if another script
 * calls them before Awake. After a win the first background click swaps the rules layer for the
 * drops layer and reveals the rewards, and the next click returns to the big map; after a loss one
 * click leaves.
 */
using UnityEngine;
using System.Collections.Generic;
using Civil.Data;
using Civil.Data.BigSail;

public class BigSailResult : MonoBehaviour {

    GameObject win;                          //胜利
    GameObject lose;                         //失败
    GameObject effectParent;                 //特效
    UILabel conquarLabel;                    //征服度

    UIGrid grid;

    // 扫荡产出
    private GameObject sweepItemPref;
    private UIGrid sweepOutGrid;
    private GameObject sweepOutObj;

    GameObject bg;
    /// <summary>
    /// Set once Init has found all widgets; later Init calls return at once.
    /// </summary>
    bool inti = false;

    GameObject Layer_guize;
    GameObject Layer_diaoluo;

    GameObject bgLabel1;
    GameObject bgLabel2;
    GameObject bgLabel3;

    GameObject lose_layer_button_1;
    GameObject lose_layer_button_2;
    /// <summary>
    /// isWin and isshow_pingfen drive closeForm: the rules-to-drops step is offered only after a
    /// win, and only once per SetState(true).
    /// </summary>
    private bool isWin=false;
    private bool isshow_pingfen = true;
    /// <summary>
    /// Reward item instances created under sweepOutObj, kept so SetOutput can destroy them before
    /// building new ones.
    /// </summary>
    List<GameObject> sweepItem = new List<GameObject>();

    void Awake() {
        Init();
        // ShowResult runs once right away, so a result that came before this panel existed is
        // shown, and again on each later message; OnDestroy removes the listener.
        ShowResult();
        Messenger.AddListener("BigSailEvent_FightResult", ShowResult);
    }

    void OnDestroy() {
        Messenger.RemoveListener("BigSailEvent_FightResult", ShowResult);
    }

    private void ShowResult() {
        // Nothing changes until GotFightResult is set.
        if (GlobalData.BigSailVO.GotFightResult) {
            Civil.Data.BigSail.BigSailFightResult result = GlobalData.BigSailVO.fightResult;

            // 胜利
            if (result.state == 1) {
                SetState(true);
                SetConquarNum(result.score);
                CreateItemShow(result.cityId);

                // 失败
            } else if (result.state == 2 || result.state == 0) {
                SetState(false);
                SetConquarNum(result.score);
            }
        }
    }


    private void Init() {
        if (!inti) {
            win = transform.Find("Win").gameObject;
            lose = transform.Find("Lose").gameObject;
            conquarLabel = transform.Find("Panel/ConquarLabel").GetComponent<UILabel>();
            effectParent = transform.Find("ResultGo/EffectContainer").gameObject;

            sweepItemPref = transform.FindChild("ResultGo/Reward/Item").gameObject;
            sweepOutObj = transform.FindChild("ResultGo/Reward/Grid").gameObject;
            sweepOutGrid = sweepOutObj.GetComponent<UIGrid>();

            UILabel sweepLabel = transform.FindChild("ResultGo/Label_Back").GetComponent<UILabel>();
            sweepLabel.text = LS.Str("result_labelback");
            bg = transform.FindChild("bg").gameObject;

            Layer_guize = transform.Find("Win/Layer_guize").gameObject;
            Layer_diaoluo = transform.Find("Win/Layer_diaoluo").gameObject;

            UILabel labelZhandoushichang = Layer_guize.transform.Find("LabelZhandoushichang").GetComponent<UILabel>();
            labelZhandoushichang.text = LS.Str("bigsail_zhandoushichang");
            UILabel labelZhengfudu = Layer_guize.transform.Find("LabelZhengfudu").GetComponent<UILabel>();
            labelZhengfudu.text = LS.Str("bigsail_zhengfudu");

            bgLabel1 = transform.Find("Win/Layer_guize/LayerLineOne/BgLineOne").gameObject;
            bgLabel2 = transform.Find("Win/Layer_guize/LayerLineTwo/BgLineTwo").gameObject;
            bgLabel3 = transform.Find("Win/Layer_guize/LayerLineThree/BgLineThree").gameObject;

            UILabel lose_layer_label = transform.FindChild("Lose/Lose_Layer/Label").GetComponent<UILabel>();
            lose_layer_label.text = LS.Str("result_losetext");

            lose_layer_button_1 = transform.FindChild("Lose/Lose_Layer/Button_1").gameObject;
            lose_layer_button_2 = transform.FindChild("Lose/Lose_Layer/Button_2").gameObject;

            UILabel lose_button1_label = lose_layer_button_1.transform.FindChild("Label").GetComponent<UILabel>();
            lose_button1_label.text = LS.Str("result_losebtn1");

            UILabel lose_button2_label = lose_layer_button_2.transform.FindChild("Label").GetComponent<UILabel>();
            lose_button2_label.text = LS.Str("result_losebtn2");

            UIEventListener.Get(lose_layer_button_1.gameObject).onClick += OnClickGeneral;
            UIEventListener.Get(lose_layer_button_2.gameObject).onClick += OnClickCard;

            // Assigned with = rather than +=, which replaces any handler already on bg.
            UIEventListener.Get(bg).onClick = closeForm;

            inti = true;
        }
    }


    /// <summary>
    /// 设置界面状态
    /// </summary>
    public void SetState(bool success) {
        Init();
        // The rewards stay hidden for both outcomes until closeForm reveals them after a win.
        sweepOutObj.SetActive(false);
        if (success) {
            win.SetActive(true);
            lose.SetActive(false);
            string resourceName = "Effect_win_1";
            // Each call instantiates a new effect instance under effectParent.
            GameObject res = ResourceLoader.Instantiate(ResPath.EffectsPath + resourceName, effectParent);
            res.SetActive(true);
            Layer_guize.SetActive(true);
            Layer_diaoluo.SetActive(false);
            isWin = true;
            // Re-arms the two-step close, so the next background click shows the drops layer
            // first.
            isshow_pingfen = true;
        } else {
            win.SetActive(false);
            lose.SetActive(true);

            string resourceName = "Effect_shibai";
            GameObject res = ResourceLoader.Instantiate(ResPath.EffectsPath + resourceName, effectParent);
            res.SetActive(true);
            isWin = false;
        }
    }

    private void OnClickGeneral(GameObject obj) {
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        // When the General function is not open, an error tooltip is shown and the panel stays
        // open.
        bool isOpen = GlobalData.FunctionOpenVO.GetState(EFunctions.General);
        if (!isOpen) {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.StrWithCharp("jiangjunfu_kaifangtishi"));
            return;
        }
        // LastSceneWindow is set to StrategosPanel before EnterScene; OnClickCard does the same
        // with CardPanel.
        ApplicationGlobal.gameController.LastSceneWindow = WindowResId.StrategosPanel;
        SingletonMono<GameController>.Instance.EnterScene(SceneDefinition.sdBigMap, null, LoadType.ltNormal, false);
        Close();
    }

    private void OnClickCard(GameObject obj) {
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        ApplicationGlobal.gameController.LastSceneWindow = WindowResId.CardPanel;
        SingletonMono<GameController>.Instance.EnterScene(SceneDefinition.sdBigMap, null, LoadType.ltNormal, false);
        Close();
    }

    /// <summary>
    /// The id parameter is not used. The rewards come from the global OutputTotal list. Items
    /// already listed are removed first, so a second fight result replaces them.
    /// </summary>
    private void CreateItemShow(int id) {
        // Passing null only clears the items listed before.
        SetOutput(null);
        OutputTotalVO outputTotalVo = GlobalData.OutputDataMng.OutputTotal;
        List<ItemVo> newItemList = outputTotalVo.newItemList;

        for (int i = 0; i < newItemList.Count; i++) {
            GameObject item = NGUITools.AddChild(sweepOutObj, sweepItemPref);
            item.SetActive(true);
            sweepItem.Add(item);
            item.GetComponent<CommonItem>().SetItemData(newItemList[i], true);
        }

        // repositionNow lets UIGrid lay out the new items on its next update.
        sweepOutGrid.repositionNow = true;
    }

    /// <summary>
    /// Replaces the listed reward items with one CommonItem clone per entry. With null, the old
    /// items are removed, nothing is added and the grid is not repositioned.
    /// </summary>
    public void SetOutput(List<ItemVo> listItemVo) {
        Init();
        for (int i = 0; i < sweepItem.Count; i++) {
            Destroy(sweepItem[i]);
        }
        sweepItem.Clear();
        if (listItemVo != null) {
            for (int i = 0; i < listItemVo.Count; i++) {
                GameObject item = NGUITools.AddChild(sweepOutObj, sweepItemPref);
                item.SetActive(true);
                sweepItem.Add(item);
                item.GetComponent<CommonItem>().SetItemData(listItemVo[i], true);
            }

            sweepOutGrid.repositionNow = true;
        }
    }


    /// <summary>
    /// 设置征服度
    /// </summary>
    public void SetConquarNum(int num) {
        Init();
        // Zero and negative scores both display "0"; for example, -3 shows "0".
        if (num > 0) {
            conquarLabel.text = num.ToString();
        } else {
            conquarLabel.text = "0";
        }
        // Exactly one of the three backgrounds ends up active: 25 selects the first, 15 the
        // second, and any other score, including 0, the third.
        bgLabel1.SetActive(false);
        bgLabel2.SetActive(false);
        bgLabel3.SetActive(false);
        if (num == 25) {
            bgLabel1.SetActive(true);
        } else if (num == 15) {
            bgLabel2.SetActive(true);
        } else {
            bgLabel3.SetActive(true);
        }
    }

    private void closeForm(GameObject obj) {
        // Example: after a win, the first click sets isshow_pingfen to false and shows the drops,
        // and the second click falls to the else branch and enters the big map scene.
        if (isWin && isshow_pingfen) {
            Layer_guize.SetActive(false);
            Layer_diaoluo.SetActive(true);
            isshow_pingfen = false;
            sweepOutObj.SetActive(true);
        } else {
            AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
            ApplicationGlobal.gameController.EnterScene(SceneDefinition.sdBigMap, null, LoadType.ltNormal, false);
            Close();
        }
    }

    protected void Close() {
        // Closing goes through the global WM_CLOSE_WINDOW message rather than destroying this
        // object directly.
        Messenger.Broadcast(GameEvent.WM_CLOSE_WINDOW.ToString());
    }

}

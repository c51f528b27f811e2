/*
 * Runs the escort dialog. OnEnable asks the server for escort data, and the OPEN_ESCORT and
 * UPDATA_DATA messages then call SetEscortData, which refreshes the four stage items from
 * EscortManager and recalculates attempts and cooldown. Selecting a stage through SetReward
 * rebuilds the reward list and the selection mark. The escort button checks level, remaining
 * attempts and the isCdTime flag before it opens the lineup window. The callback it leaves behind
 * sends the escort dungeon request for the selected index. Dispose removes both listeners and the
 * person model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EscortPanel:JallavanDialogBase
{
    private int leftTimes;          // 剩余次数
    private int currentOpenLevel;  // 当前开启等级
    private int currentId;          // 当前选中的ID
    private int currentIndex;       // 当前选中的索引
    private int userTimes;          // 已使用的次数
    private int freeTimes;          // 免费次数
    private Clock clockCdTime;
    private ReplaceWindowModel personModel;
    private long cdTimes;
    /// <summary>
    /// True only when no cooldown runs and attempts remain; OnEscortButton requires it to be true.
    /// </summary>
    private bool isCdTime;

    private GameObject[] itemList;
    private GameObject itemParentObj;
    private UIButton buttonClose;

    private UIButton buttonEscort;
    private Transform spriteContainer;   // 奖励物品的显示容器
    private UITexture textureBg;
    private UILabel labelTimes;

    /// <summary>
    /// Keys 1 to 4 map to objects Item0 to Item3.
    /// </summary>
    private Dictionary<int, EscortItem> escortItemList = new Dictionary<int, EscortItem>();

    protected override void OnEnable()
    {
        base.OnEnable();
        EscortModel.Instance.CG_ESCORT_SYSTEM();
    }

    protected override void Initialize()
    {
        base.Initialize();
        spriteContainer = (Find("Sprite_Container") as GameObject).transform;
        labelTimes = Find("LabelTimes") as UILabel;
        buttonClose = Find("Button_Close") as UIButton;
        buttonEscort = Find("Button_Escort") as UIButton;
        textureBg = Find("Texture_BG") as UITexture;
        (Find("LabelTitle") as UILabel).text = LS.Str("escort_title");
        (Find("Label0") as UILabel).text = LS.Str("escort_tips_1");
        (Find("Label1") as UILabel).text = LS.Str("escort_tips_2");
        (Find("Label2") as UILabel).text = LS.Str("escort_tips_3");
        (Find("Button_Label") as UILabel).text = LS.Str("escort_start");
        // The cooldown clock lives on the escort button itself.
        clockCdTime = NGUITools.AddMissingComponent<Clock>(this.buttonEscort.gameObject);
        StartCoroutine(InitEscortObj());
        UIEventListener.Get(this.buttonClose.gameObject).onClick += OnClose;
        UIEventListener.Get(this.buttonEscort.gameObject).onClick += OnEscortButton;
        // Both messages lead to the same full refresh.
        Messenger.AddListener(EscortEvent.OPEN_ESCORT.ToString(), UpdateEscortData);
        Messenger.AddListener(EscortEvent.UPDATA_DATA.ToString(), UpdateEscortData);     
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(EscortEvent.OPEN_ESCORT.ToString(), UpdateEscortData);
        Messenger.RemoveListener(EscortEvent.UPDATA_DATA.ToString(), UpdateEscortData);
        WindowModelManager.GetInstance().RemoveModel(this.personModel);
    }

    //===================初始化===================//
    private IEnumerator InitEscortObj() {
        // Builds four items; for example, Item2 is stored under key 3.
        itemList = new GameObject[4];
        for (int i = 0; i < itemList.Length; i++)
        {
            itemList[i] = Find("Item" + i) as GameObject;
            EscortItem itemVo = NGUITools.AddMissingComponent<EscortItem>(itemList[i]);
            // AddMissingComponent runs EscortItem.Awake at once; ParControl is set afterwards,
            // before any data update arrives.
            itemVo.ParControl = this;
            escortItemList.Add(i+1, itemVo);
        }
        this.personModel = WindowModelManager.GetInstance().AddModel<ReplaceWindowModel>(this.textureBg, 512, 512, 2);
        this.personModel.SetReplaceModelPath("Models/General/800007");
        yield return null;
    }

   private void OnEscortButton(GameObject obj) {
        int level = GlobalData.PlayerVo.Level;

        // Ignores repeated clicks within the 0.8-second window.
        bool isClick = SingletonMono<GameBehaviourUtils>.Instance.CheckBtnIsClick(0.8f);
        if(!isClick) {
            return;
        }

        // currentOpenLevel comes from the last SetReward, that is, the selected stage.
        if (level < currentOpenLevel)
        {
            string text = LS.Str("escort_not_level");
            ApplicationGlobal.tooltip.TooltipErrorMessage(text);
            return;
        }

        // When attempts are used up or a cooldown runs, the click does nothing and shows no
        // message.
        if (leftTimes > 0 && isCdTime)
        {
            OnFight();
        }
    }

    /// <summary> 开始战斗 </summary>
    void OnFight()
    {
        // The fight callback is stored globally before the lineup window opens.
        GlobalData.StartFightFun = FightCallFun;
        GameCommonValue.Battle = BattleType.WAR_TYPE_ESCORT;
        WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel, null, false);
    }

    void FightCallFun()
    {
        // currentIndex is the selected stage key, 1 to 4.
        EscortModel.Instance.CG_ESCORT_DUN(currentIndex);
        ApplicationGlobal.gameController.LastSceneWindow = WindowResId.EscortPanel;
    }
    
    void UpdateEscortData()
    {
        StartCoroutine(SetEscortData());
    }

    private IEnumerator SetEscortData()
    {
        //循环刷新数据
        foreach (var item in this.escortItemList)
        {
            Dictionary<int, EscortVo> map_Escort = GlobalData.EscortManager.EscortData;
            EscortItem EscortValue = item.Value;
            // Throws if EscortData lacks any key from 1 to 4.
            EscortValue.UpdataData(map_Escort[(int)item.Key], (int)item.Key);
        }
        UpdateTimes();
        yield return null;
    }

    private void UpdateTimes()
    {
        userTimes = GlobalData.EscortManager.userTimes;
        freeTimes = GlobalData.EscortManager.freeTimes;
        // For example, 3 free and 1 used leaves 2, shown as "(2/3)".
        leftTimes = freeTimes - userTimes;
        // Converts milliseconds to whole seconds by integer division; 61500 becomes 61, and the
        // countdown is given 62.
        cdTimes = (long)GlobalData.EscortManager.cdTimes / 1000;
        if (cdTimes > 0)
        {
            isCdTime = false;
            // One second is added so the countdown does not end before the server's cooldown does.
            this.clockCdTime.CountDown(CDTimer, cdTimes + 1);
            this.clockCdTime.OnFinish = OnFinishCD;
            this.buttonEscort.GetComponent<BoxCollider>().enabled = false;
            this.buttonEscort.SetState(UIButtonColor.State.Disabled, true);
        }
        else
        {
            if (leftTimes > 0)
            {
                isCdTime = true;
                this.buttonEscort.GetComponent<BoxCollider>().enabled = true;
                this.buttonEscort.SetState(UIButtonColor.State.Normal, true);
                labelTimes.text = "(" + Util.Instance.GetStringColor(leftTimes.ToString(), ColorType.Green) + "/" + freeTimes + ")";
            }
            else
            {
                isCdTime = false;
                string text = LS.Str("yiji_cishuyongwan");
                labelTimes.text = Util.Instance.GetStringColor(text, ColorType.Red);
                this.buttonEscort.GetComponent<BoxCollider>().enabled = false;
                this.buttonEscort.SetState(UIButtonColor.State.Disabled, true);
            }
        }
    }

    void CDTimer(long val)
    {
        // Formats the remaining seconds as an hour string shown in red.
        string Time = GameUtils.GetStringHourTime((int)val, 2);
        labelTimes.text = Util.Instance.GetStringColor(Time, ColorType.Red);
    }

    /// <summary>
    /// Restores the usable state with the leftTimes value from the last UpdateTimes.
    /// </summary>
    void OnFinishCD()
    {
        isCdTime = true;
        this.buttonEscort.GetComponent<BoxCollider>().enabled = true;
        this.buttonEscort.SetState(UIButtonColor.State.Normal, true);
        labelTimes.text = "(" + Util.Instance.GetStringColor(leftTimes.ToString(), ColorType.Green) + "/" + freeTimes + ")";
    }

    #region 设置奖励/Select
    public void SetReward(int Id,int idex,int openLevel) {

        currentOpenLevel = openLevel;
        // The reward list is rebuilt only when the stage id changes, and the selection mark is
        // updated only when the index changes.
        if (currentId == Id)
        {
            currentId = Id;
        }
        else {
            currentId = Id;
            StartCoroutine(CreateRewardList(Id));
        }

        if (currentIndex == idex)
        {
            currentIndex = idex;
        }
        else {
            currentIndex = idex;
            OnSelect(currentIndex);
        }
    }
    //创建怪物物品奖励
    private IEnumerator CreateRewardList(int uniqueId)
    {
        Dictionary<int, Escort> EscortList = GlobalData.EscortManager.EscortDic;
        Escort vo = EscortList[uniqueId];
        int outPutId = vo.outputId;
        // Destroys the previous reward container before a new one is created.
        if(this.itemParentObj != null) {
            GameObjectUtility.DestoryGameObject(this.itemParentObj, false);
        }
        
        // Builds the rewards from the stage's output id and places them at the container's centre
        // with unit scale.
        this.itemParentObj = OutputManager.Instance.CreatCenterInstancesByOutputId(outPutId.ToString(), true,true,110,110,3);
        this.itemParentObj.transform.parent = spriteContainer;
        this.itemParentObj.transform.localScale = Vector3.one;
        this.itemParentObj.transform.localPosition = Vector3.zero;

        yield return null;
    }

    void OnSelect(int slectId)
    {
        // Walks keys 1 to Count and highlights only the key equal to slectId.
        for (int i = 1, len = escortItemList.Count; i <=len; i++)
        {
            if (i == slectId)
            {
                escortItemList[i].spriteSelect.gameObject.SetActive(true);
            }
            else
            {
                escortItemList[i].spriteSelect.gameObject.SetActive(false);
            }
        }
    }
    #endregion

    void OnClose(GameObject go)
    {
        Close();
    }
}

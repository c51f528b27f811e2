/*
 * Runs a Unity window where the player puts up to five matching stones into slots, may add a
 * consumable item to raise the success rate, and sends a combine request to the server. Initialize
 * creates five hidden StoneMatrixEntity slots, one under each mount object, so gameObjectList and
 * mountObjs share indices. It also sets up a central entity, created on first use, that shows the
 * result. Bag clicks reach ClickLeftItemWhenHecheng through the static helpers, which place stones
 * with Put. Each change to the stones or the item count goes through UpdateZhenshifenGeshu and
 * UpdateRate, which clamp the count and redraw the rate bar. The server reply comes in through the
 * protocol listener added in Initialize and removed in Dispose, and leads to HechengSuccess or
 * HechengFail.
 */
using System;
using System.Collections.Generic;
using Config;
using DestMath;
using UnityEngine;

public class StoneMatrixHecheng : WindowBase
{
    protected GameObject GObj_cailiao1;
    protected GameObject GObj_cailiao2;
    protected GameObject GObj_cailiao3;
    protected GameObject GObj_cailiao4;
    protected GameObject GObj_cailiao5;
    protected UISprite BtnSprite_ZhenshifenCao;
    protected UISprite BtnSprite_zhaichucao;
    protected UILabel Label_shuzhi;
    protected GameObject GObj_hecheng;
    protected UISprite Sprite_jingdutiao;
    protected UILabel Label_jinduzhi;
    protected UISprite BtnSprite_hecheng;
    protected UILabel Label_hecheng;
    protected UISprite BtnSprite_fanhui;
    protected UILabel Label_fanhuizhenfa;
    protected UILabel Label_xiaohaozhi;
    private UISprite Sprite_effectMount;
    private GameObject effectChenggong;
    private GameObject effectShibai;

    /// <summary>
    /// Holds the five slot parents in the same order as gameObjectList, so OnCaosClick can map a
    /// clicked mount to its slot entity by index.
    /// </summary>
    private GameObject[] mountObjs;

    /// <summary>
    /// Number of the consumable item (model 500001, counted in UpdateZhenshifenGeshu) committed to
    /// this attempt; each unit adds a configured amount to the rate in CurRate.
    /// </summary>
    private int curUseZhenshifen = 0;

    private StoneMatrixEntity _stoneMatrix;
    private UISprite Sprite_Zhengshifen;

    /// <summary>
    /// The five slot entities, created in Initialize; a slot counts as filled when its Has is true.
    /// </summary>
    private List<StoneMatrixEntity> gameObjectList = new List<StoneMatrixEntity>();

    private StoneMatrixEntity stoneMatrix
    {
        // Creates the central entity on first access, parented to GObj_hecheng at 1.5x scale, so
        // it may only be read after Initialize has looked up GObj_hecheng.
        get
        {
            if (_stoneMatrix == null)
            {
                GameObject go = ResourceLoader.Instantiate("UI/StoneMatrix/StoneMatrixStoneEntity", GObj_hecheng);
                go.transform.localScale = Vector3.one * 1.5f;
                _stoneMatrix = go.AddComponent<StoneMatrixEntity>();
            }

            return _stoneMatrix;
        }
    }

    protected override void Initialize()
    {
        GObj_cailiao1 = transform.Find("cailiaojihe/GObj_cailiao1").gameObject;
        GObj_cailiao2 = transform.Find("cailiaojihe/GObj_cailiao2").gameObject;
        GObj_cailiao3 = transform.Find("cailiaojihe/GObj_cailiao3").gameObject;
        GObj_cailiao4 = transform.Find("cailiaojihe/GObj_cailiao4").gameObject;
        GObj_cailiao5 = transform.Find("cailiaojihe/GObj_cailiao5").gameObject;

        BtnSprite_ZhenshifenCao = transform.Find("Sprite_zhenshifeng/BtnSprite_ZhenshifenCao").GetComponent<UISprite>();
        BtnSprite_zhaichucao = transform.Find("Sprite_zhenshifeng/BtnSprite_zhaichucao").GetComponent<UISprite>();
        // Must run after the two button sprites above are looked up, because it attaches
        // components or click handlers to them.
        ZhenshiFenClickDeal();
        Label_shuzhi = transform.Find("Sprite_zhenshifeng/Label_shuzhi").GetComponent<UILabel>();
        GObj_hecheng = transform.Find("GObj_hecheng").gameObject;
        Sprite_effectMount = GObj_hecheng.transform.Find("Sprite_effectMount").GetComponent<UISprite>();
        Sprite_jingdutiao = transform.Find("jingdutiao /Sprite_jingdutiao").GetComponent<UISprite>();
        Label_jinduzhi = transform.Find("jingdutiao /Label_jinduzhi").GetComponent<UILabel>();
        Label_jinduzhi.text = LS.StrFormat("stonematrix_chenggonglv", 0);
        
        BtnSprite_hecheng = transform.Find("BtnSprite_hecheng").GetComponent<UISprite>();
        Label_hecheng = transform.Find("BtnSprite_hecheng/Label_hecheng").GetComponent<UILabel>();
        Label_hecheng.text = LS.Str("stonematrix_ZhenfaHecheng");
        BtnSprite_fanhui = transform.Find("BtnSprite_fanhui").GetComponent<UISprite>();
        Label_fanhuizhenfa = transform.Find("BtnSprite_fanhui/Label_fanhuizhenfa").GetComponent<UILabel>();
        Label_fanhuizhenfa.text = LS.Str("stonematrix_fanhuizhenfa");
        Label_xiaohaozhi = transform.Find("sprite_xiaohao/Label_xiaohaozhi").GetComponent<UILabel>();
        Sprite_Zhengshifen = transform.Find("Sprite_zhenshifeng/Sprite_Zhenshifen").GetComponent<UISprite>();
        goldIcon = transform.Find("sprite_xiaohao").gameObject;
        UIEventListener.Get(BtnSprite_hecheng.gameObject).onClick = OnBtnSprite_hechengClick;
        UIEventListener.Get(BtnSprite_fanhui.gameObject).onClick = OnBtnSprite_fanhuiClick;
        UIEventListener.Get(GObj_cailiao1.gameObject).onClick = OnCaosClick;
        UIEventListener.Get(GObj_cailiao2.gameObject).onClick = OnCaosClick;
        UIEventListener.Get(GObj_cailiao3.gameObject).onClick = OnCaosClick;
        UIEventListener.Get(GObj_cailiao4.gameObject).onClick = OnCaosClick;
        UIEventListener.Get(GObj_cailiao5.gameObject).onClick = OnCaosClick;

        mountObjs = new GameObject[5];
        mountObjs[0] = GObj_cailiao1;
        mountObjs[1] = GObj_cailiao2;
        mountObjs[2] = GObj_cailiao3;
        mountObjs[3] = GObj_cailiao4;
        mountObjs[4] = GObj_cailiao5;

        // Each slot instance is created unparented and then moved under its mount, at local origin
        // and unit scale, starting hidden until Put shows it.
        Label_xiaohaozhi.text = string.Empty;
        for (int i=0; i<5;i++)
        {
            GameObject stone = ResourceLoader.Instantiate("UI/StoneMatrix/StoneMatrixStoneEntity");
            StoneMatrixEntity matrixentity = stone.AddComponent<StoneMatrixEntity>();
            gameObjectList.Add(matrixentity);
            
            stone.transform.parent = mountObjs[i].transform;
            stone.transform.localPosition = Vector3.zero;
            stone.transform.localScale = Vector3.one;
            stone.gameObject.SetActive(false);
        }
        // Success and failure effects share one mount and offset, and start hidden; they replay
        // when HechengSuccess or HechengFail toggles them off and on.
        GameObject go = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_ZFhechengcg",this.Sprite_effectMount.transform);
        go.transform.localPosition = new Vector3(-33.6f, 14.86f);
        go.SetActive(false);
        effectChenggong = go;
        go = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_ZFhechengsb", this.Sprite_effectMount.transform);
        go.transform.localPosition = new Vector3(-33.6f, 14.86f);
        go.SetActive(false);
        effectShibai = go;

        // Listens for the combine reply; Dispose removes the same protocol id, so the handler does
        // not outlive the window.
        Messenger.AddListenerProtocol(20641008.ToString(), GC_LAW_COMPOSE);
    }
    protected override void Dispose()
    {
        // Null checks guard the case where Dispose runs before the effects were created.
        if (effectChenggong != null)
        {
            effectChenggong.SetActive(false);
        }

        if(effectShibai != null)
        {
            effectShibai.SetActive(false);
        }
        Messenger.RemoveListenerProtocol(20641008.ToString(), GC_LAW_COMPOSE);
    }
    protected override void Show()
    {
        // Each opening starts from zero consumable items and empty slots, whatever the last
        // session left behind.
        base.Show();
        this.SetCurNumZero();
        this.ClearStones();
    }

    public static void ShowPanel(StoneMatrixPanel matrixPanel)
    {
        WindowStack.Instance.OpenWindow(WindowResId.StoneMatrixHechengPanel,matrixPanel);
    }

    public static void ClosePanel()
    {
        // The static helpers below work on the open window instance and do nothing, or return
        // null, when it is not open.
        StoneMatrixHecheng stoneMatrix = WindowStack.Instance.GetWindow(WindowResId.StoneMatrixHechengPanel) as StoneMatrixHecheng;
        if (stoneMatrix != null)
        {
            stoneMatrix.Close();
        }
    }

    public static void ClickLeftItem(int modelId,int curNum)
    {
        StoneMatrixHecheng stoneMatrix = WindowStack.Instance.GetWindow(WindowResId.StoneMatrixHechengPanel) as StoneMatrixHecheng;
        if(stoneMatrix ==null)
        {
            return;
        }
        stoneMatrix.ClickLeftItemWhenHecheng(modelId, curNum);
    }

    public static void Combine()
    {
        StoneMatrixHecheng stoneMatrix = WindowStack.Instance.GetWindow(WindowResId.StoneMatrixHechengPanel) as StoneMatrixHecheng;
        if (stoneMatrix == null)
        {
            return;
        }
        stoneMatrix.Hecheng();
    }


    /// <summary>
    /// Returns the model ids of the filled slots, or null when the window is closed or every slot
    /// is empty.
    /// </summary>
    public static int[] GetModelIds()
    {
        StoneMatrixHecheng matrx = WindowStack.Instance.GetWindow(WindowResId.StoneMatrixHechengPanel) as StoneMatrixHecheng;
        if (matrx == null)
        {
            return null;
        }
        else
        {
           return matrx.GetReadyStoneIds();
        }
    }

    /// <summary>
    /// Needs at least two filled slots and enough gold for GetNeedGold before sending; without the
    /// gold it offers a dialog that opens the gold panel.
    /// </summary>
    public void Hecheng()
    {
        int gold = GlobalData.PlayerVo.gold;
        listStone[] stones = GetReadyStones();
        if (stones == null || stones.Length < 2)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_DeiLiangKe"));
            return;
        }
        if (gold >= this.GetNeedGold())
        {
            int zhenshifen = GetZhenshifen();
            if (stones != null)
            {
                CG_LAW_COMPOSE(stones, zhenshifen);
            }
        }
        else
        {
            ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("common_not_gold"),(System.Action)(()=>
            { 
                WindowStack.Instance.OpenWindow(WindowResId.GoldenTouchPanel);
                return; 
            }));
        }
    }

    /// <summary>
    /// Decides how a stone picked from the bag enters the grid: level 10 or above is refused, and
    /// from a grid of existing stones only the same model fits.
    /// </summary>
    private void ClickLeftItemWhenHecheng(int modelid,int curNum)
    {
        Law_stone_attrData lawdata = GlobalData.StoneDataMng.GetData(modelid);
        int level = lawdata.level;
        if (level >= 10)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_ZuiGaoJiLe"));
            return;
        }
        int cItemModle = CurItemModel();
        int left = leftHoleNumb();
        // Empty grid: at least two stones must be owned, and up to the number of empty slots are
        // placed.
        if (cItemModle == 0)
        {
            if (curNum < 2)
            {
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_DeiLiangKe"));
                return;
            }
            else
            {
                HeChengZengjia(left,curNum,modelid);
            }
        }
        else
        {
            
            // Full grid with a different model swaps out all stones and refills up to five of the
            // new one; full with the same model has no room.
            if (left < 1)
            {
                if (cItemModle != modelid)
                {
                    if (curNum < 2)
                    {
                        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_DeiLiangKe"));
                        return;
                    }
                    else
                    {
                        this.ClearStones();
                        HeChengZengjia(5, curNum, modelid);
                    }
                }
                else
                {
                    ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_MeiKongLe"));
                    return;
                }
            }
            else
            {
                // Partly filled grid takes only the model already present.
                if (modelid != cItemModle)
                {
                    ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_DeiFangYiYangDe"));
                }
                else
                {
                    HeChengZengjia(left, curNum, modelid);
                }
            }
        }
    }

    /// <summary>
    /// Places the smaller of free slots and owned count; for example, 3 free slots and 7 owned
    /// places 3.
    /// </summary>
    private void HeChengZengjia(int left,int has,int modelid)
    {
        if (left > has)
        {
            Put(modelid,has);
        }
        else
        {
            Put(modelid,left);
        }
    }

    /// <summary>
    /// Sums the base rate from the filled stones with the consumable's bonus. Stone type and level
    /// come from the last filled slot, and the base rate is looked up for level + 1 with the filled
    /// count. The cap comes back through maxRate.
    /// </summary>
    private float CurRate(out float maxRate)
    {
        int level = 0;
        int num = 0;
        float zhenshifenPercent = float.Parse(GlobalData.CommonValue.GetValue(2064001));
        int optionType = 0;
        for (int i=0; i<gameObjectList.Count;i++)
        {
            if (gameObjectList[i].Has)
            {
                level = gameObjectList[i].Level;
                optionType = gameObjectList[i].StoneType;
                num++;
            }
        }
        float percent = GlobalData.StoneDataMng.GetPercent(optionType, level + 1, num);
        // Each consumable unit adds the configured percent from common value 2064001.
        float cur = percent + curUseZhenshifen * zhenshifenPercent;
        maxRate = GlobalData.StoneDataMng.GetMaxPercent(optionType,level,num);
        return cur;
    }

    /// <summary>
    /// Caps the rate, gives back surplus consumable items, and sizes the bar; called after every
    /// stone or item change.
    /// </summary>
    public void UpdateRate()
    {
        float zhenshifenPercent = float.Parse(GlobalData.CommonValue.GetValue(2064001));
        float maxrate = 0;
        float cur = this.CurRate(out maxrate);
        if (maxrate > 100)
            maxrate = 100;
        // Removes whole items above the cap. For example, with 2 per item, a cap of 60 and cur 65:
        // surplus 5 gives 2.5, floored to 2, so two items are removed. The shown rate is clamped
        // to 60 even though one item's worth of surplus stays.
        if (cur > maxrate*1f)
        {
            float num = cur - maxrate;
            float shiwei = num / zhenshifenPercent;
            this.curUseZhenshifen = this.curUseZhenshifen - (int)Mathf.Floor(shiwei);
            UpdateZhenshifenGeshu();
            cur = maxrate;
        }
        float percent = cur / 100f;
        // The full bar is 322 pixels wide; a rate of 60 gives 193.2, truncated to 193.
        float wei = (int)(322f * percent);
        float tt = (this.Sprite_jingdutiao.border.x + this.Sprite_jingdutiao.border.y);
        // A sliced sprite narrower than its left plus right borders cannot draw properly, so very
        // short bars switch to simple mode.
        if (wei < tt)
        {
            this.Sprite_jingdutiao.type = UIBasicSprite.Type.Simple;
        }
        else
        {
            this.Sprite_jingdutiao.type = UIBasicSprite.Type.Sliced;
        }
        this.Sprite_jingdutiao.width = (int)wei;
        this.Label_jinduzhi.text = LS.StrFormat("stonematrix_chenggonglv", cur);
    }

    private int GetMaxPercent(int num)
    {
        int re = 0;
        if(num ==5)
        {
            re = 100;
        }
        else if (num == 4)
        {
            re = 80;
        }
        else if (num == 3)
        {
            re = 60;
        }
        else if (num == 2)
        {
            re = 40;
        }
        return re;
    }
    /// <summary>
    /// Clears up to num filled slots from the highest index down, resets the consumable count and
    /// the rate, and shows a loss message naming the stone model and its rune kind.
    /// </summary>
    public void HechengFail(int num)
    {
        int dealnum = 0;
        // The model is read before the slots are emptied, because CurItemModel returns 0 once they
        // are cleared.
        int cItemModle = CurItemModel();
        for (int i=gameObjectList.Count-1;i>-1;i--)
        {
            if (gameObjectList[i].Has)
            {
                gameObjectList[i].HeChengGetOut();
                dealnum++;
                if (dealnum == num)
                {
                    break;
                }
            }
        }
        curUseZhenshifen = 0;
        UpdateRate();
        UpdateZhenshifenGeshu();
        this.stoneMatrix.ZhenfaGetOut();
        string optionType = string.Empty;
        Law_stone_attrData data = GlobalData.StoneDataMng.GetData(cItemModle);
        // runeType 0 and 1 pick their own label, and any other value uses the third one.
        if (data.runeType == 0)
        {
            this.name = LS.Str("stonematrix_jinghua");
        }
        else if (data.runeType == 1)
        {
            this.name = LS.Str("stonematrix_fuwen");
        }
        else
        {
            this.name = LS.Str("stonematrix_yinji");
        }
        optionType = data.name + this.name;
        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.StrFormat("stonematrix_SunShiTiShi",num, optionType));
        this.effectShibai.SetActive(false);
        this.effectShibai.SetActive(true);
    }

    /// <summary>
    /// Handles the combine reply. A non-zero status shows the error, applies any reported loss and
    /// returns without refreshing the bag. A zero status with a model id shows success; otherwise a
    /// positive num counts as lost stones.
    /// </summary>
    private void GC_LAW_COMPOSE(object obj)
    {
        C2064_GC_LAW_COMPOSE resp = (C2064_GC_LAW_COMPOSE)obj;
        if (resp.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(resp.status));
            if (resp.num > 0)
                HechengFail(resp.num);
            return;
        }
        if (resp.modelId != 0)
        {
            HechengSuccess(resp.modelId);
        }
        else if(resp.num >0)
        { 
           HechengFail(resp.num);
        }
        StoneMatrixPanel.RefreshLeftBag();
        Messenger.Broadcast("StoneMatrixEvent_UpdateRedTips");
    }

    /// <summary>
    /// Empties every slot, shows the resulting model in the central entity, then resets the count
    /// and the rate.
    /// </summary>
    public void HechengSuccess(int modelid)
    {
        curUseZhenshifen = 0;
        for (int i=0; i<gameObjectList.Count;i++)
        {
            gameObjectList[i].HeChengGetOut();
        }

        this.stoneMatrix.HechengGetIn(modelid);
        UpdateZhenshifenGeshu();
        UpdateRate();

        // Turning the effect off before on restarts it even if it is still active from the last
        // combine.
        effectChenggong.SetActive(false);
        effectChenggong.SetActive(true);
    }

    /// <summary>
    /// Clamps the committed count to the range from 0 to the number owned, then updates the count
    /// label, tints the icon black when none are owned, and hides the minus button at zero.
    /// </summary>
    public void UpdateZhenshifenGeshu()
    {
        if(curUseZhenshifen<0)
        {
            curUseZhenshifen = 0;
        }
        int shuliang = GlobalData.ItemDataMng.GetItemNumByModelId(500001);
        if(this.curUseZhenshifen > shuliang)
        {
            curUseZhenshifen = shuliang;
        }
        Label_shuzhi.text = string.Empty + curUseZhenshifen + "/" + shuliang;
        if (shuliang == 0)
        {
            this.Sprite_Zhengshifen.color = Color.black;
        }
        else
        {
            this.Sprite_Zhengshifen.color = Color.white;
        }
        if (curUseZhenshifen == 0)
        {
            this.BtnSprite_zhaichucao.gameObject.SetActive(false);
        }
        else
        {
            this.BtnSprite_zhaichucao.gameObject.SetActive(true);   
        }
    }

    public void SetCurNumZero()
    {
        curUseZhenshifen = 0;
        this.UpdateZhenshifenGeshu();
        this.UpdateRate();
    }
    public void ClearStones()
    {
        for (int i = 0; i < this.gameObjectList.Count; i++)
        {
            this.gameObjectList[i].HeChengGetOut();
        }
        this.stoneMatrix.HeChengGetOut();
    }

    /// <summary>
    /// Drops slots whose model no longer has any copies in the bag, then updates the rate, the
    /// count and the gold cost.
    /// </summary>
    public void CheckStones()
    {
        int count = 0;
        for(int i=0; i< gameObjectList.Count;i++)
        {
            if (gameObjectList[i].Has)
            {
                count = GlobalData.ItemDataMng.GetItemNumByModelId(gameObjectList[i].ItemModelId);
                if (count <= 0)
                {
                    gameObjectList[i].HeChengGetOut();
                }
            }
        }
        UpdateRate();
        this.UpdateZhenshifenGeshu();
        UpdateConsume();
    }
    /// <summary>
    /// Empties all slots and the central entity and resets the consumable count.
    /// </summary>
    public void InitEmpty()
    {
        if (gameObjectList != null)
        {
            for (int i = 0; i < this.gameObjectList.Count; i++)
            {
                StoneMatrixEntity stoneEntity = this.gameObjectList[i];
                stoneEntity.HeChengGetOut();
            }
        }
        curUseZhenshifen = 0;
        this.UpdateZhenshifenGeshu();
        this.stoneMatrix.HeChengGetOut();
        
        UpdateRate();
    }

    /// <summary>
    /// Clicking a mount removes the stone in the slot with the same index, then updates the rate,
    /// cost and bag.
    /// </summary>
    private void OnCaosClick(GameObject obj)
    {
        for (int i= 0; i < mountObjs.Length; i++)
        {
            if (obj == mountObjs[i])
            {
                this.gameObjectList[i].HeChengGetOut();
            }
        }
        UpdateRate();
        UpdateConsume();

        StoneMatrixPanel.RefreshLeftBag();
    }

    public int GetZhenshifen()
    {
        return curUseZhenshifen;
    }

    public int[] GetReadyStoneIds()
    {
        List<int> lists = new List<int>();
        for (int i = 0; i < gameObjectList.Count; i++)
        {
            if (gameObjectList[i].Has)
            {
                lists.Add(gameObjectList[i].ItemModelId);
            }
        }
        if (lists.Count > 0)
        {
            return lists.ToArray();
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Builds the request payload, one entry per filled slot; returns null rather than an empty
    /// array when nothing is placed.
    /// </summary>
    public listStone[] GetReadyStones()
    {
        List<listStone> lists = new List<listStone>();
        for(int i=0; i<gameObjectList.Count;i++)
        {
            if(gameObjectList[i].Has)
            {
                listStone stone = new listStone();
                stone.modelId = gameObjectList[i].ItemModelId;
                lists.Add(stone);
            }
        }
        if (lists.Count > 0)
        {
            return lists.ToArray();
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the model in the first filled slot, or 0 when all are empty; callers use 0 to mean
    /// an empty grid.
    /// </summary>
    public int CurItemModel()
    {
        int cModel = 0;
        for (int i = 0; i < gameObjectList.Count; i++)
        {
            if (gameObjectList[i].Has)
            {
                cModel = gameObjectList[i].ItemModelId;
                break;
            }
        }
        return cModel;
    }
    private int CurItemLevel()
    {
        int cLevel = 0;
        for (int i = 0; i < gameObjectList.Count; i++)
        {
            if (gameObjectList[i].Has)
            {
                cLevel = gameObjectList[i].Level;
                break;
            }
        }
        return cLevel;
    }
    /// <summary>
    /// Counts empty slots; 5 means no stones are placed.
    /// </summary>
    public int leftHoleNumb()
    {
        int num = 0;
        for (int i = 0; i < gameObjectList.Count; i++)
        {
            if (gameObjectList[i].Has == false)
            {
                num++;
            }
        }
        return num;
    }
    public void Clear()
    {
        for (int i = 0; i < gameObjectList.Count; i++)
        {
            gameObjectList[i].HeChengGetOut();
        }
    }

    /// <summary>
    /// Shows the gold cost and its icon only when GetNeedGold finds a cost; -1 hides both.
    /// </summary>
    private void UpdateConsume()
    {
        int need = GetNeedGold();
        if (need > -1)
        {
            Label_xiaohaozhi.text = need.ToString();
            goldIcon.gameObject.SetActive(true);
        }
        else
        {
            Label_xiaohaozhi.text = string.Empty;
            goldIcon.gameObject.SetActive(false);
        }
    }
    private int needGold;
    private GameObject goldIcon;
    private StoneMatrixFenClick fenClick;
    private StoneMatrixFenMinusClick minusFenClick;

    /// <summary>
    /// Looks up the gold cost for combining into level + 1 for the placed stone's rune type.
    /// Returns -1 when the grid is empty, when the level reads 0, or when no consume entry exists.
    /// </summary>
    public int GetNeedGold()
    {
        int level = this.CurItemLevel();
        int cItemModle = this.CurItemModel();
        if (cItemModle == 0)
        {
            return -1;
        }
        int type = GlobalData.StoneDataMng.GetData(cItemModle).runeType;
        if (level == 0)
        {
            return  -1;
        }
        int id = GlobalData.StoneDataMng.GetConsumeId(level+1,type);
        if (id > -1)
        {
            ConsumeStruct consumeData = GlobalData.ConsumeDataMng.GetConsumeById(id);
            return consumeData.consume_gold;
        }
        return -1;
    }
    /// <summary>
    /// Fills empty slots in index order with the given model until number stones are placed or the
    /// slots run out. It also clears the central result so an old result does not stay on screen.
    /// </summary>
    public void Put(int itemmodelid, int number)
    {
        int count = 0;
        for (int i = 0; i < gameObjectList.Count; i++)
        {
            if (gameObjectList[i].Has == false)
            {
                gameObjectList[i].gameObject.SetActive(true);
                StoneMatrixEntity matrixEntity = gameObjectList[i];
                matrixEntity.HechengGetIn(itemmodelid);
                this.stoneMatrix.HeChengGetOut();
                count++;
                if (count == number)
                {
                    break;
                }
            }
        }
        UpdateRate();
        UpdateConsume();
    }

    /// <summary>
    /// Items per second for press-and-hold input, from common value 2064002; 0 turns press-and-hold
    /// off.
    /// </summary>
    private int NumPerSecond =0;
    /// <summary>
    /// With a non-zero rate, press-and-hold components drive the add and remove buttons; otherwise
    /// plain click handlers add or remove one item.
    /// </summary>
    private void ZhenshiFenClickDeal()
    {
        bool isLongPress = true;
        NumPerSecond = GlobalData.CommonValue.GetInt(2064002);
        if (NumPerSecond == 0)
        {
            isLongPress = false;
        }
        if (isLongPress)
        {
            fenClick = BtnSprite_ZhenshifenCao.gameObject.AddComponent<StoneMatrixFenClick>();
            fenClick.SetMatrixHecheng(this);
            minusFenClick = BtnSprite_zhaichucao.gameObject.AddComponent<StoneMatrixFenMinusClick>();
            minusFenClick.SetMatrixHecheng(this);
        }
        else
        {
            UIEventListener.Get(BtnSprite_ZhenshifenCao.gameObject).onClick = OnZhenshifenClick;
            UIEventListener.Get(BtnSprite_zhaichucao.gameObject).onClick = OnBtnSprite_zhaichucaoClick;
        }
    }
    private void OnZhenshifenClick(GameObject obj)
    {
        ClickZhenshifenCao();
    }

    public void PressMinusZhenshiFen(float time)
    {
        // Converts hold time to a whole count, e.g. 1.5 seconds at 4 per second gives 6.
        int num = (int)(time * NumPerSecond);
        MinusZhenshifen(num);
    }
    public void ClickMinusZhenshifen()
    {
        MinusZhenshifen(1);
    }
    /// <summary>
    /// Refuses while no stones are placed, then adds an amount based on hold time; any surplus past
    /// the rate cap is trimmed in UpdateRate.
    /// </summary>
    public void PressZhenshifenCao(float time)
    {
        int left = this.leftHoleNumb();
        if (left == 5)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_XianFangShiTou"));
            return;
        }
        int num = (int)(time * NumPerSecond);
        if (num > NeedFenNum())
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_FenBuNengZaiFangLe"));
        }
        this.AddZhenshiFen(num);
    }
    /// <summary>
    /// Adds one item only when stones are placed and the current rate is below the cap.
    /// </summary>
    public void ClickZhenshifenCao()
    {
        int left = this.leftHoleNumb();
        if (left == 5)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_XianFangShiTou"));
            return;
        }
        float max =0;
        float cur = this.CurRate(out max);
        if (cur >= max)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_FenBuNengZaiFangLe"));
            return;
        }
        this.AddZhenshiFen(1);
    }

    /// <summary>
    /// Both adjusters go through UpdateZhenshifenGeshu first, so the count is clamped to what is
    /// owned before the rate is recomputed.
    /// </summary>
    public void AddZhenshiFen(int number)
    {
        curUseZhenshifen = curUseZhenshifen + number;
        this.UpdateZhenshifenGeshu();
        this.UpdateRate();
    }

    public void MinusZhenshifen(int number)
    {
        curUseZhenshifen = curUseZhenshifen - number;
        this.UpdateZhenshifenGeshu();
        UpdateRate();
    }

    private int NeedFenNum()
    {
        return 100000000;
    }

    private void OnBtnSprite_zhaichucaoClick(GameObject obj)
    {
        this.ClickMinusZhenshifen();
    }

    private void OnBtnSprite_hechengClick(GameObject obj)
    {
        this.Hecheng();
    }

    private void OnBtnSprite_fanhuiClick(GameObject obj)
    {
        StoneMatrixPanel.ShowMainMatrix();
    }
    /// <summary>
    /// Sends the placed stones and the committed consumable count; the reply arrives in
    /// GC_LAW_COMPOSE.
    /// </summary>
    public void CG_LAW_COMPOSE(listStone[] stoneList,int num)
    {
        NetService.Send(new C2064_CG_LAW_COMPOSE_1007()
		{
			stoneList = stoneList,
			num = num
		});
    }
}

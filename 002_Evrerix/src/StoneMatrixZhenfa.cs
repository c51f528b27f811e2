/*
 * Runs a window of 18 stone slots in three groups (3 of type 0, 6 of type 1, 9 of type 2), kept in
 * one flat list at offsets 0, 3 and 9, and lists the summed attributes of whatever fills them.
 * Opening the window first sets each slot locked or empty from the player level, then lays the
 * stored slot contents over that and asks the server to resync. ZhuangBei places a stone in the
 * first empty slot of a type, and clicking a filled slot removes it; both send the same equip
 * request and queue it. Each equip reply is matched to the oldest queued request, and only a
 * success status updates the slot, the stored data, the attribute list and the bag. Throughout,
 * slot state 0 is treated as locked, 1 as empty and 2 as filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cross;
using Proto;
using UnityEngine;

public class StoneMatrixZhenfa : WindowBase
{
    /// <summary>
    /// The running sums of these group sizes give the flat offsets 0, 3 and 9 used by gameList and
    /// effectZFInlays, and 3 + 6 + 9 = 18 is the slot count written into several loops.
    /// </summary>
    public const int JingHuaCount = 3;
    public const int FuwenCount = 6;
    public const int YinjiCount = 9;

    protected UISprite BtnSprite_jinghuacao1;
    protected UISprite BtnSprite_jinghuacao2;
    protected UISprite BtnSprite_jinghuacao3;
    protected UISprite BtnSprite_fuwen1;
    protected UISprite BtnSprite_fuwen2;
    protected UISprite BtnSprite_fuwen3;
    protected UISprite BtnSprite_fuwen4;
    protected UISprite BtnSprite_fuwen5;
    protected UISprite BtnSprite_fuwen6;
    protected UISprite BtnSprite_yinji1;
    protected UISprite BtnSprite_yinji2;
    protected UISprite BtnSprite_yinji3;
    protected UISprite BtnSprite_yinji4;
    protected UISprite BtnSprite_yinji5;
    protected UISprite BtnSprite_yinji6;
    protected UISprite BtnSprite_yinji7;
    protected UISprite BtnSprite_yinji8;
    protected UISprite BtnSprite_yinji9;
    protected UISprite BtnSprite_qingchu;
    protected UILabel LocalLabel_zhenfashuxing;
    protected GameObject GObj_AttributeMount;
    protected GameObject GObj_AttributePref;
    protected UISprite BtnSprite_ZhengfaHecheng;
    protected UISprite BtnSprite_ZhenfaFenjie;
    protected UISprite BtnSprite_ZhengfaTujian;
    protected UILabel LocalLabel_ZhenfaHecheng;
    protected UILabel LocalLabel_ZhenfaFenjie;
    protected UILabel LocalLabel_tujian;

    /// <summary>
    /// Parent for the two panel-wide effects that InitEffect creates.
    /// </summary>
    private GameObject effectMountPanel;
    /// <summary>
    /// Holds one inlay effect per slot, in the same flat order as gameList, so Put can index it
    /// with the same matrixIndex.
    /// </summary>
    private List<GameObject> effectZFInlays = new List<GameObject>();
    /// <summary>
    /// The slot sprites of each group in per-type index order; slot entities and inlay effects are
    /// mounted under them.
    /// </summary>
    private UISprite[] JinghuaSprites;
    private UISprite[] FuwenSprites;
    private UISprite[] YinjiSprites;

    /// <summary>
    /// Found in SetMatrixModule; the three right-hand buttons hand their work to this panel.
    /// </summary>
    private StoneMatrixPanel matrixmodule;
    private GameObject effectZFInlay;
    private UIScrollView scrollview;
    /// <summary>
    /// Lets InitEffect build its effects once, whether the coroutine or Put reaches it first.
    /// </summary>
    private bool effect_init;

    #region Inits
    protected override void Initialize()
    {
        // Every child is found by a fixed path under "Panel", so a renamed node in the prefab
        // makes the matching Find return null and GetComponent throw.
        Transform panel = trans.Find("Panel");
        BtnSprite_jinghuacao1 = panel.Find("Caos/BtnSprite_jinghuacao1").GetComponent<UISprite>();
        BtnSprite_jinghuacao2 = panel.Find("Caos/BtnSprite_jinghuacao2").GetComponent<UISprite>();
        BtnSprite_jinghuacao3 = panel.Find("Caos/BtnSprite_jinghuacao3").GetComponent<UISprite>();
        BtnSprite_fuwen1 = panel.Find("Caos/BtnSprite_fuwen1").GetComponent<UISprite>();
        BtnSprite_fuwen2 = panel.Find("Caos/BtnSprite_fuwen2").GetComponent<UISprite>();
        BtnSprite_fuwen3 = panel.Find("Caos/BtnSprite_fuwen3").GetComponent<UISprite>();
        BtnSprite_fuwen4 = panel.Find("Caos/BtnSprite_fuwen4").GetComponent<UISprite>();
        BtnSprite_fuwen5 = panel.Find("Caos/BtnSprite_fuwen5").GetComponent<UISprite>();
        BtnSprite_fuwen6 = panel.Find("Caos/BtnSprite_fuwen6").GetComponent<UISprite>();
        BtnSprite_yinji1 = panel.Find("Caos/BtnSprite_yinji1").GetComponent<UISprite>();
        BtnSprite_yinji2 = panel.Find("Caos/BtnSprite_yinji2").GetComponent<UISprite>();
        BtnSprite_yinji3 = panel.Find("Caos/BtnSprite_yinji3").GetComponent<UISprite>();
        BtnSprite_yinji4 = panel.Find("Caos/BtnSprite_yinji4").GetComponent<UISprite>();
        BtnSprite_yinji5 = panel.Find("Caos/BtnSprite_yinji5").GetComponent<UISprite>();
        BtnSprite_yinji6 = panel.Find("Caos/BtnSprite_yinji6").GetComponent<UISprite>();
        BtnSprite_yinji7 = panel.Find("Caos/BtnSprite_yinji7").GetComponent<UISprite>();
        BtnSprite_yinji8 = panel.Find("Caos/BtnSprite_yinji8").GetComponent<UISprite>();
        BtnSprite_yinji9 = panel.Find("Caos/BtnSprite_yinji9").GetComponent<UISprite>();
        BtnSprite_qingchu = panel.Find("BtnSprite_qingchu").GetComponent<UISprite>();
        effectMountPanel = transform.Find("EffectPanel").gameObject;
        LocalLabel_zhenfashuxing = panel.Find("Right/TOP/LocalLabel_zhenfashuxing").GetComponent<UILabel>();
        GObj_AttributeMount = panel.Find("Right/TOP/GObj_AttributeMountPanel/Mount").gameObject;
        GObj_AttributePref = panel.Find("Right/TOP/GObj_AttributePref").gameObject;
        BtnSprite_ZhengfaHecheng = panel.Find("Right/Btn/BtnSprite_ZhengfaHecheng").GetComponent<UISprite>();
        BtnSprite_ZhenfaFenjie = panel.Find("Right/Btn/BtnSprite_ZhenfaFenjie").GetComponent<UISprite>();
        BtnSprite_ZhengfaTujian = panel.Find("Right/Btn/BtnSprite_ZhengfaTujian").GetComponent<UISprite>();
        LocalLabel_ZhenfaHecheng = panel.Find("Right/Btn/LocalLabel_ZhenfaHecheng").GetComponent<UILabel>();
        LocalLabel_ZhenfaFenjie = panel.Find("Right/Btn/LocalLabel_ZhenfaFenjie").GetComponent<UILabel>();
        LocalLabel_tujian = panel.Find("Right/Btn/LocalLabel_tujian").GetComponent<UILabel>();

        LocalLabel_zhenfashuxing.text = LS.Str("stonematrix_zhenfashuxing");
        LocalLabel_ZhenfaHecheng.text = LS.Str("stonematrix_ZhenfaHecheng");
        LocalLabel_ZhenfaFenjie.text = LS.Str("stonematrix_fenjie");
        LocalLabel_tujian.text = LS.Str("stonematrix_tujian");

        scrollview = panel.Find("Right/TOP/GObj_AttributeMountPanel").GetComponent<UIScrollView>();

        // Each slot button is bound to its own handler, which passes a fixed (type, per-type
        // index) pair to xieZai.
        UIEventListener.Get(BtnSprite_jinghuacao1.gameObject).onClick = OnBtnSprite_jinghuacao1Click;
        UIEventListener.Get(BtnSprite_jinghuacao2.gameObject).onClick = OnBtnSprite_jinghuacao2Click;
        UIEventListener.Get(BtnSprite_jinghuacao3.gameObject).onClick = OnBtnSprite_jinghuacao3Click;
        UIEventListener.Get(BtnSprite_fuwen1.gameObject).onClick = OnBtnSprite_fuwen1Click;
        UIEventListener.Get(BtnSprite_fuwen2.gameObject).onClick = OnBtnSprite_fuwen2Click;
        UIEventListener.Get(BtnSprite_fuwen3.gameObject).onClick = OnBtnSprite_fuwen3Click;
        UIEventListener.Get(BtnSprite_fuwen4.gameObject).onClick = OnBtnSprite_fuwen4Click;
        UIEventListener.Get(BtnSprite_fuwen5.gameObject).onClick = OnBtnSprite_fuwen5Click;
        UIEventListener.Get(BtnSprite_fuwen6.gameObject).onClick = OnBtnSprite_fuwen6Click;
        UIEventListener.Get(BtnSprite_yinji1.gameObject).onClick = OnBtnSprite_yinji1Click;
        UIEventListener.Get(BtnSprite_yinji2.gameObject).onClick = OnBtnSprite_yinji2Click;
        UIEventListener.Get(BtnSprite_yinji3.gameObject).onClick = OnBtnSprite_yinji3Click;
        UIEventListener.Get(BtnSprite_yinji4.gameObject).onClick = OnBtnSprite_yinji4Click;
        UIEventListener.Get(BtnSprite_yinji5.gameObject).onClick = OnBtnSprite_yinji5Click;
        UIEventListener.Get(BtnSprite_yinji6.gameObject).onClick = OnBtnSprite_yinji6Click;
        UIEventListener.Get(BtnSprite_yinji7.gameObject).onClick = OnBtnSprite_yinji7Click;
        UIEventListener.Get(BtnSprite_yinji8.gameObject).onClick = OnBtnSprite_yinji8Click;
        UIEventListener.Get(BtnSprite_yinji9.gameObject).onClick = OnBtnSprite_yinji9Click;
        UIEventListener.Get(BtnSprite_qingchu.gameObject).onClick = OnBtnSprite_qingchuClick;

        UIEventListener.Get(BtnSprite_ZhengfaHecheng.gameObject).onClick = OnBtnSprite_ZhengfaHechengClick;
        UIEventListener.Get(BtnSprite_ZhenfaFenjie.gameObject).onClick = OnBtnSprite_ZhenfaFenjieClick;
        UIEventListener.Get(BtnSprite_ZhengfaTujian.gameObject).onClick = OnBtnSprite_ZhengfaTujianClick;

        // The arrays have to be filled before InitGameList and InitEffect run, because both read
        // them to find mount points.
        JinghuaSprites = new UISprite[] { BtnSprite_jinghuacao1, BtnSprite_jinghuacao2, BtnSprite_jinghuacao3 };
        FuwenSprites = new UISprite[] { BtnSprite_fuwen1, BtnSprite_fuwen2, BtnSprite_fuwen3, BtnSprite_fuwen4,
                                        BtnSprite_fuwen5, BtnSprite_fuwen6 };
        YinjiSprites = new UISprite[] { BtnSprite_yinji1, BtnSprite_yinji2, BtnSprite_yinji3, BtnSprite_yinji4,
                                        BtnSprite_yinji5, BtnSprite_yinji6, BtnSprite_yinji7, BtnSprite_yinji8,
                                        BtnSprite_yinji9 };


        // Builds the 18 slot entities. ShowLockState calls this again later, but it returns at
        // once because the list is already filled.
        InitGameList();

        // The effects are built one frame later. Put also calls InitEffect, so an equip reply that
        // arrives before then still finds them.
        StartCoroutine(StartInitEffect());
        SetMatrixModule();

        // Subscribes to the clear-all and equip replies by their protocol id strings; Dispose
        // removes the same two pairs.
        Messenger.AddListenerProtocol(20641012.ToString(), GC_LAW_CLEAR_EQUIP);
        Messenger.AddListenerProtocol(20641004.ToString(), GC_LAW_EQUIP);
    }

    protected override void Dispose()
    {
        // Removing both listeners stops replies from reaching this window after it is disposed.
        Messenger.RemoveListenerProtocol(20641012.ToString(), GC_LAW_CLEAR_EQUIP);
        Messenger.RemoveListenerProtocol(20641004.ToString(), GC_LAW_EQUIP);
    }

    protected override void Show()
    {
        base.Show();
        // The level-based lock pass runs first. RefreshData then applies the stored equip data, so
        // any group that has data ends with the state that data gives.
        ShowLockState();
        RefreshData();

        // 同步符阵
        StoneMatrixModel.Instance.CG_LAW_SYSTEM();
    }

    public static void ShowPanel(StoneMatrixPanel matrixPanel)
    {
        WindowStack.Instance.OpenWindow(WindowResId.StoneMatrixZhenfaPanel, matrixPanel, false);
    }

    public static void ClosePanel()
    {
        // ClosePanel, ZhuangBei and Refresh all look up the open window this way and do nothing
        // when it is not open.
        StoneMatrixZhenfa panel = WindowStack.Instance
                                .GetWindow(WindowResId.StoneMatrixZhenfaPanel) as StoneMatrixZhenfa;
        if (panel == null)
        {
            return;
        }

        panel.Close();
    }

    /// <summary>
    /// 装备
    /// </summary>
    public static void ZhuangBei(int type, int modelid)
    {
        StoneMatrixZhenfa panel = WindowStack.Instance
                                .GetWindow(WindowResId.StoneMatrixZhenfaPanel) as StoneMatrixZhenfa;
        if (panel == null)
        {
            return;
        }

        // The type and model id go on to the instance, which picks the slot itself.
        panel.zhuangBei(type, modelid);
    }

    public static void Refresh()
    {
        StoneMatrixZhenfa panel = WindowStack.Instance
                                .GetWindow(WindowResId.StoneMatrixZhenfaPanel) as StoneMatrixZhenfa;

        if (panel == null)
        {
            return;
        }

        // Applies the stored slot data again and rebuilds the attribute list.
        panel.RefreshData();
    }

    private IEnumerator StartInitEffect()
    {
        // Waits one frame before creating the effects.
        yield return null;
        InitEffect();
    }

    private void zhuangBei(int type, int modelid)
    {
        // The index is per type (0–2, 0–5 or 0–8), which is the form CG_LAW_EQUIP and the reply
        // handler expect.
        int index = GetNextIndex(type);

        // -1 means no slot of this type is empty (all are filled or locked), or the type is not
        // 0–2. The request is then not sent.
        if (index == -1)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("stonematrix_MeiKongLe"));
            return;
        }
        
        // This only sends the request; the slot changes when GC_LAW_EQUIP reports success.
        CG_LAW_EQUIP(0, modelid, (byte)type, (byte)index);
    }

    private void xieZai(int type, int loc)
    {
        // Turns the per-type loc into a flat index using offset 0, 3 or 9 plus loc. For example,
        // type 2 with loc 4 gives 13.
        int index = -1;
        if (type == 0)
        {
            index = 0;
        }
        else if (type == 1)
        {
            index = 3;
        }
        else if (type == 2)
        {
            index = 9;
        }
        index += loc;

        // A filled slot sends a removal: modelId 0 with the per-type loc, not the flat index. A
        // locked slot (state 0) shows the level at which it opens. A click on an empty slot does
        // nothing.
        if (IsHas(index))
        {
            CG_LAW_EQUIP(0, 0, (byte)type, (byte)loc);
        }
        else
        {
            if (GetState(index) == 0)
            {
                int lvl = GlobalData.StoneDataMng.OpenLevel(index);
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.StrFormat("stonematrix_KaiFangDengji", lvl));
            }
        }
    }

    private void InitEffect()
    {
        if (effect_init)
        {
            return;
        }
        effect_init = true;

        // This panel-wide effect stays active and is not kept in a field.
        GameObject effectLingqi = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_ZFchangtai",
                                                            effectMountPanel.transform);
        // The shared inlay effect starts hidden; Put restarts it on every placement.
        effectZFInlay = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_ZFinlay", effectMountPanel.transform);
        effectZFInlay.SetActive(false);

        GameObject obj; 
        // The three loops add to effectZFInlays in group order 0, 1, 2, so each list index equals
        // the flat slot index in gameList. Changing the loop order would make Put light the wrong
        // slot.
        for (int i = 0; i < JingHuaCount; ++i)
        {
            obj = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_ZFinlayjinghua",
                                                    JinghuaSprites[i].transform);
            // These positions are local to each slot sprite.
            obj.transform.localPosition = new Vector3(-3.32f, 7.86f);
            obj.SetActive(false);
            effectZFInlays.Add(obj);
        }

        for (int i = 0; i < FuwenCount; ++i)
        {
            obj = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_ZFinlayfuwen",
                                                    FuwenSprites[i].transform);
            obj.transform.localPosition = new Vector3(-2.6f, 5.0f);
            obj.SetActive(false);
            effectZFInlays.Add(obj);
        }

        for (int i = 0; i < YinjiCount; ++i)
        {
            obj = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_ZFinlayyinji",
                                                    YinjiSprites[i].transform);
            obj.transform.localPosition = new Vector3(0.0f, 3.0f);
            obj.SetActive(false);
            effectZFInlays.Add(obj);
        }

    }

    /// <summary>
    /// 清除装备
    /// </summary>
    public void CG_LAW_CLEAR_EQUIP(int lawId)
    {
        // The clear-all button is the only caller here and passes lawId 0.
        NetService.Send(new C2064_CG_LAW_CLEAR_EQUIP_1011()
        {
            lawId = lawId
        });
    }

    public void ShowLockState()
    {
        InitGameList();

        // For each flat slot, OpenLevel returning -1 means no level requirement. Otherwise the
        // slot unlocks once the player's level reaches the requirement: with a requirement of 30,
        // level 30 unlocks and level 29 stays locked.
        int lvl = GlobalData.PlayerVo.Level;
        int lock_lvl = 0;

        for (int i = 0; i < 18; ++i)
        {
            lock_lvl = GlobalData.StoneDataMng.OpenLevel(i);
            if (lock_lvl == -1)
            {
                UnLock(i);
            }
            else
            {
                if (lvl >= lock_lvl)
                {
                    UnLock(i);
                }
                else
                {
                    Lock(i);
                }
            }
        }

    }

    public void UnLock(int loc)
    {
        // There is no range check here, so loc must be 0–17.
        gameList[loc].UnLock();
    }

    public void Lock(int loc)
    {
        // The flat index decides which group type the entity is locked as. An index outside 0–17
        // changes nothing.
        if (loc >= 0 && loc < 3)
        {
            gameList[loc].Lock(0);
        }
        else if (loc >= 3 && loc < 9)
        {
            gameList[loc].Lock(1);
        }
        else if (loc >= 9 && loc < 18)
        {
            gameList[loc].Lock(2);
        }
    }

    #endregion

    #region Protocol
    private void GC_LAW_CLEAR_EQUIP(object obj)
    {
        // Only a failure is acted on, by showing its error text. A success status leaves the slots
        // as they are.
        C2064_GC_LAW_CLEAR_EQUIP vo = (C2064_GC_LAW_CLEAR_EQUIP)obj;

        if (vo.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(vo.status));
            return;
        }

    }
    #endregion

    #region Privates
    /// <summary>
    /// Holds 18 entities in flat order: 0–2 are type 0, 3–8 type 1 and 9–17 type 2. Each is created
    /// once and kept for the life of the window.
    /// </summary>
    private List<StoneMatrixEntity> gameList = new List<StoneMatrixEntity>();
    private void InitGameList()
    {
        // A non-empty list means the entities were already built.
        if (gameList.Count != 0 )
        {
            return;
        }

        // Filled with nulls first so the three loops below can assign by flat index.
        for (int i = 0; i < 18; ++i)
        {
            gameList.Add(null);
        }
        //initial 3 Jinghua
        for (int i = 0; i < 3; ++i)
        {
            GameObject obj = ResourceLoader.Instantiate("UI/StoneMatrix/StoneMatrixStoneEntity");
            obj.gameObject.SetActive(true);
            StoneMatrixEntity entity = obj.AddComponent<StoneMatrixEntity>();
            entity.SetMount(JinghuaSprites[i].transform);
            // Every new entity starts locked with its group type until ShowLockState or
            // RefreshData changes it.
            entity.Lock(0);
            gameList[i] = entity;
        }
        for (int i = 0; i < 6; ++i)
        {
            GameObject obj = ResourceLoader.Instantiate("UI/StoneMatrix/StoneMatrixStoneEntity");
            obj.gameObject.SetActive(true);
            StoneMatrixEntity entity = obj.AddComponent<StoneMatrixEntity>();
            entity.SetMount(FuwenSprites[i].transform);
            entity.Lock(1);
            gameList[i + 3] = entity;
        }
        for (int i = 0; i < 9; ++i)
        {
            GameObject obj = ResourceLoader.Instantiate("UI/StoneMatrix/StoneMatrixStoneEntity");
            obj.gameObject.SetActive(true);
            StoneMatrixEntity entity = obj.AddComponent<StoneMatrixEntity>();
            entity.SetMount(YinjiSprites[i].transform);
            entity.Lock(2);
            gameList[i + 9] = entity;
        }
    }

    public bool IsHas(int index)
    {
        // A slot counts as filled only when its state is 2.
        return gameList[index].State == 2;
    }

    public int GetState(int index)
    {
        return gameList[index].State;
    }

    private void SetMatrixModule()
    {
        // The as cast gives null if that window is not open or is of another type.
        matrixmodule = WindowStack.Instance.GetWindow(WindowResId.StoneMatrixPanel) as StoneMatrixPanel;
    }

    public void RefreshData()
    {
        // Each entry describes one group, chosen by its runeType. Null entries and types other
        // than 0–2 are skipped. If the array is null or empty, the slots keep their state, but the
        // attribute list is still rebuilt.
        listRune[] runes = GlobalData.StoneDataMng.GetMainInfo();
        if (runes != null && runes.Length > 0)
        {
            for (int i = 0; i < runes.Length; ++i)
            {

                if (runes[i] == null)
                {
                    continue;
                }

                if (runes[i].runeType == 0)
                {
                    SetJinghua(runes[i]);
                }
                else if (runes[i].runeType == 1)
                {
                    SetFuwen(runes[i]);
                }
                else if (runes[i].runeType == 2)
                {
                    SetYinji(runes[i]);
                }
            }
        }

        SetRightItem();
    }

    public void Put(int type, int index, int modelId)
    {
        // Turns the per-type index into a flat index, the same way xieZai does. For example, type
        // 1 with index 5 gives slot 8.
        int matrixIndex = -1;
        if (type == 0)
        {
            matrixIndex = index;
        }
        if (type == 1)
        {
            matrixIndex = index + 3;
        }
        if (type == 2)
        {
            matrixIndex = index + 9;
        }

        gameList[matrixIndex].ZhenfaGetIn(modelId);

        //播放粒子效果
        InitEffect();
        // Switching each object off and then on activates it again, so its enable-time behaviour
        // runs even if it was still active from an earlier placement.
        effectZFInlay.SetActive(false);
        effectZFInlay.SetActive(true);
        effectZFInlays[matrixIndex].SetActive(false);
        effectZFInlays[matrixIndex].SetActive(true);
    }

    public void Hide(int type, int index)
    {
        // Uses the same per-type to flat conversion as Put, but empties the slot and plays no
        // effect.
        int matrixIndex = -1;
        if (type == 0)
        {
            matrixIndex = index;
        }
        if (type == 1)
        {
            matrixIndex = index + 3;
        }
        if (type == 2)
        {
            matrixIndex = index + 9;
        }

        gameList[matrixIndex].ZhenfaGetOut();
    }


    private void SetJinghua(listRune rune)
    {
        // Each equipList entry sets one slot: itemId 0 makes it empty and any other id fills it.
        // Slots past the list's length are locked, and entries past the group size are ignored.
        // With a list of [id, 0], slot 0 is filled, slot 1 is empty and slot 2 is locked. A null
        // or empty list locks all three slots, whatever the player level.
        if (rune.equipList != null && rune.equipList.Length > 0)
        {
            for (int i = 0; i < JingHuaCount; ++i)
            {
                if (i < rune.equipList.Length)
                {
                    int itemId = rune.equipList[i].itemId;
                    if (itemId == 0)
                    {
                        gameList[i].UnLock();
                    }
                    else
                    {
                        gameList[i].ZhenfaGetIn(itemId);
                    }
                }
                else
                {
                    gameList[i].Lock(0);
                }
            }
        }
        else
        {
            for (int i = 0; i < JingHuaCount; ++i)
            {
                gameList[i].Lock(0);
            }
        }
    }

    private void SetFuwen(listRune rune)
    {
        // Follows the same rules from offset 3. A list of length 4 sets slots 3–6 and locks slots
        // 7 and 8.
        int start = 3;
        if (rune.equipList != null && rune.equipList.Length > 0)
        {
            for (int i = 0; i < FuwenCount; ++i)
            {
                if (i < rune.equipList.Length)
                {
                    int itemId = rune.equipList[i].itemId;
                    if (itemId == 0)
                    {
                        gameList[i + start].UnLock();
                    }
                    else
                    {
                        gameList[i + start].ZhenfaGetIn(itemId);
                    }
                }
                else
                {
                    gameList[i + start].Lock(1);
                }
            }
        }
        else
        {
            for (int i = 0; i < FuwenCount; ++i)
            {
                gameList[i + start].Lock(1);
            }
        }
    }

    private void SetYinji(listRune rune)
    {
        // Follows the same rules from offset 9, over nine slots.
        int start = 9;
        if (rune.equipList != null && rune.equipList.Length > 0)
        {
            for (int i = 0; i < YinjiCount; ++i)
            {
                if (i < rune.equipList.Length)
                {
                    int itemId = rune.equipList[i].itemId;
                    if (itemId == 0)
                    {
                        gameList[i + start].UnLock();
                    }
                    else
                    {
                        gameList[i + start].ZhenfaGetIn(itemId);
                    }
                }
                else
                {
                    gameList[i + start].Lock(2);
                }
            }
        }
        else
        {
            for (int i = 0; i < YinjiCount; ++i)
            {
                gameList[i + start].Lock(2);
            }
        }
    }

    private int ContainsValue( List<StoneMatrixDescription> desList, string name)
    {
        // A linear search that returns the first row with the same Name, or -1 when there is none.
        for (int i=0; i<desList.Count;++i)
        {
            if (desList[i].Name == name)
            {
                return i;
            }
        }

        return -1;
    }

    public void SetRightItem()
    {
        List<StoneMatrixDescription> list = new List<StoneMatrixDescription>();

        Law_stone_attrData data = new Law_stone_attrData();

        int index = -1;

        // Walks all 18 slots; only filled ones (state 2) add to the list.
        for (int i=0; i<gameList.Count; ++i)
        {
            StoneMatrixEntity game = gameList[i];
            if (game.State != 2)
            {
                continue;
            }

            StoneMatrixDescription des = new StoneMatrixDescription();
            int modelId = game.ItemModelId;
            data = GlobalData.StoneDataMng.GetData(modelId);

            des.Name = data.name;
            // The attributes string must split into at least three '_' parts. The second part
            // decides percent or flat, and the third is parsed as the number.
            string[] values = data.attributes.Split('_');
            string type = values[0];
            string order = values[1];
            string value = values[2];
            des.value = float.Parse(value);
            des.isPercent = StoneMatrixBagItem.IsPercent(order);
            // Rows with the same name are merged by adding their values: two filled slots named
            // alike with 0.05 and 0.03 give one row of 0.08. The merged row keeps the isPercent of
            // the first one.
            index = ContainsValue(list, des.Name);
            if (index == -1)
            {
                list.Add(des);
            }
            else
            {
                list[index].value += des.value;
            }

        }

        // The old rows are destroyed before new ones are made, so a rebuild never stacks on top of
        // the previous list.
        for (int i=0; i<attriDescs.Count; ++i)
        {
            Destroy(attriDescs[i]);
        }

        attriDescs.Clear();

        for (int i = 0; i < list.Count; ++i)
        {
            GameObject obj = NGUITools.AddChild(GObj_AttributeMount, GObj_AttributePref);
            obj.SetActive(true);
            SetRightItem2(obj, list[i]);
            attriDescs.Add(obj);
        }

        for (int i=0;i<attriDescs.Count;++i)
        {
            GameObject obj = attriDescs[i];
            // Rows are placed 30 units apart going down: 0, -30, -60 and so on.
            obj.transform.localPosition = new Vector3(0, 0 - 30*i, 0);
        }

        // Scrolls back to the start after the list content changes.
        scrollview.ResetPosition();

    }

    public int GetNextIndex(int type)
    {
        //获得下一个空闲的位置
        if (type == 0)
        {
            // Searches from the lowest slot of the group for state 1 and returns its per-type
            // index. For example, for type 1 with slots 3 and 4 filled and slot 5 empty, it
            // returns 2. It returns -1 when no slot is empty.
            for (int i = 0; i < 3; ++i)
            {
                if (gameList[i].State == 1)
                {
                    return i;
                }
            }
        }
        else if (type == 1)
        {
            for (int i = 3; i < 9; ++i)
            {
                if (gameList[i].State == 1)
                {
                    return i - 3;
                }
            }
        }
        else if (type == 2)
        {
            for (int i = 9; i < 18; ++i)
            {
                if (gameList[i].State == 1)
                {
                    return i - 9;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// The attribute rows now shown. SetRightItem destroys them and builds them again each time.
    /// </summary>
    private List<GameObject> attriDescs = new List<GameObject>();
    private void SetRightItem2(GameObject obj, StoneMatrixDescription data)
    {
        UILabel attri = obj.transform.Find("Label_shuxing").GetComponent<UILabel>();
        UILabel attri_z = obj.transform.Find("Label_shuxingzhi").GetComponent<UILabel>();

        attri.text = data.Name;
        float val = data.value;
        // Percent values are stored as fractions, so 0.08 is shown as "+ 8%". Flat values are only
        // rounded to two decimals, so 12.5 is shown as "+ 12.5".
        if (data.isPercent)
        {
            val = val * 100;
            val = (float)Math.Round(val, 2);
            attri_z.text = "+ " + val + "%";
        }
        else
        {
            val = (float)Math.Round(val, 2);
            attri_z.text = "+ " + val;
        }
    }
    #endregion

    #region Click
    private void OnBtnSprite_jinghuacao1Click(GameObject obj)
    {
        // Slot clicks go through xieZai, which either removes the stone or shows the unlock level;
        // none of them places a stone.
        xieZai(0, 0);
    }
    private void OnBtnSprite_jinghuacao2Click(GameObject obj)
    {
        xieZai(0, 1);
    }
    private void OnBtnSprite_jinghuacao3Click(GameObject obj)
    {
        xieZai(0, 2);
    }
    private void OnBtnSprite_fuwen1Click(GameObject obj)
    {
        xieZai(1, 0);
    }
    private void OnBtnSprite_fuwen2Click(GameObject obj)
    {
        xieZai(1, 1);
    }
    private void OnBtnSprite_fuwen3Click(GameObject obj)
    {
        xieZai(1, 2);
    }
    private void OnBtnSprite_fuwen4Click(GameObject obj)
    {
        xieZai(1, 3);
    }
    private void OnBtnSprite_fuwen5Click(GameObject obj)
    {
        xieZai(1, 4);
    }
    private void OnBtnSprite_fuwen6Click(GameObject obj)
    {
        xieZai(1, 5);
    }
    private void OnBtnSprite_yinji1Click(GameObject obj)
    {
        xieZai(2, 0);
    }

    private void OnBtnSprite_yinji2Click(GameObject obj)
    {
        xieZai(2, 1);
    }
    private void OnBtnSprite_yinji3Click(GameObject obj)
    {
        xieZai(2, 2);
    }
    private void OnBtnSprite_yinji4Click(GameObject obj)
    {
        xieZai(2, 3);
    }
    private void OnBtnSprite_yinji5Click(GameObject obj)
    {
        xieZai(2, 4);
    }
    private void OnBtnSprite_yinji6Click(GameObject obj)
    {
        xieZai(2, 5);
    }
    private void OnBtnSprite_yinji7Click(GameObject obj)
    {
        xieZai(2, 6);
    }
    private void OnBtnSprite_yinji8Click(GameObject obj)
    {
        xieZai(2, 7);
    }
    private void OnBtnSprite_yinji9Click(GameObject obj)
    {
        xieZai(2, 8);
    }
    private void OnBtnSprite_qingchuClick(GameObject obj)
    {
        string message = LS.Str("stonematrix_ZhaiChuSuoYou");

        // The clear request and the resync are sent only when the player confirms.
        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(message, () =>
        {
            CG_LAW_CLEAR_EQUIP(0);

            // 同步符阵
            StoneMatrixModel.Instance.CG_LAW_SYSTEM();
        });
    }

    private void OnBtnSprite_ZhengfaHechengClick(GameObject obj)
    {
        // These three buttons need the matrixmodule that SetMatrixModule fetched in Initialize.
        matrixmodule.ShowHeCheng();
    }

    private void OnBtnSprite_ZhenfaFenjieClick(GameObject obj)
    {
        matrixmodule.ShowFenJie();
    }

    private void OnBtnSprite_ZhengfaTujianClick(GameObject obj)
    {
        matrixmodule.ShowTujian();
    }
    #endregion

    #region Send
    /// <summary>
    /// The request that the current reply is read against. It is set on each send and replaced from
    /// the queue on each reply.
    /// </summary>
    private C2064_CG_LAW_EQUIP_1003 lastOperation;
    /// <summary>
    /// Requests that are still waiting for a reply, in the order they were sent.
    /// </summary>
    private Queue<C2064_CG_LAW_EQUIP_1003> pendingOperations = new Queue<C2064_CG_LAW_EQUIP_1003>();

    public void CG_LAW_EQUIP(int lawId, int modelId, byte rune, byte index)
    {
        C2064_CG_LAW_EQUIP_1003 vo = new C2064_CG_LAW_EQUIP_1003();
        vo.lawId = lawId;
        vo.modelId = modelId;
        vo.rune = rune;
        vo.index = index;
        // If a reply comes while the queue is empty, lastOperation still holds the most recently
        // sent request.
        lastOperation = vo;
        pendingOperations.Enqueue(vo);
        NetService.Send(vo);
    }
    #endregion

    #region Received
    private void GC_LAW_EQUIP(object obj)
    {
        C2064_GC_LAW_EQUIP vo = (C2064_GC_LAW_EQUIP)obj;

        // The request is dequeued before the status check, so a failed reply still uses up its
        // request and the later replies stay matched to their own requests.
        if (pendingOperations.Count > 0)
        {
            lastOperation = pendingOperations.Dequeue();
        }

        if (vo.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(vo.status));
            return;
        }

        // Sent equip requests are kept in order, and each reply is read against the oldest request
        // still waiting for one. modelId 0 marks a removal, and any other value marks a placement.
        if (lastOperation.modelId == 0)
        {
            // rune and index are the per-type values that were sent; Hide and Put turn them into
            // flat slot indexes.
            Hide(lastOperation.rune, lastOperation.index);
            GlobalData.StoneDataMng.GetOut(lastOperation.rune, lastOperation.index);
            
        }
        else
        {
            Put(lastOperation.rune, lastOperation.index, lastOperation.modelId);
            GlobalData.StoneDataMng.PutIn(lastOperation.rune, lastOperation.index, lastOperation.modelId);
        }

        // Once the slot and the stored data agree, the attribute list is rebuilt, the bag panel
        // refreshes and the red-dot event is broadcast.
        SetRightItem();

        StoneMatrixPanel.RefreshLeftBag();

        // 更新符阵合成红点
        Messenger.Broadcast("StoneMatrixEvent_UpdateRedTips");
    }
    #endregion





}

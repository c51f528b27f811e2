/*
 * Drives a three-box pick panel. Its server protocol depends on the owning ExchangePanel's
 * exchange type, which must be set through SetExchangeModule before AddListener, RemoveListener or
 * any click. ShowBox stores up to three output ids, fills each box's front slot, plays the fly-out
 * effect, and after a fixed delay turns every box to its back. Clicking a back-facing box sends a
 * pick request with its index; the reply marks that box as claimed, flips it, and reveals the
 * other two after a delay. The take-all button checks diamonds against a fixed cost, and a
 * successful bulk reply or the OK button deactivates the panel.
 */
using UnityEngine;
using Config;
using Table;

public class ExchangeGiftPanel : MonoBehaviour
{

    /// <summary>
    /// Diamond cost checked locally before a take-all request; it is also shown on the take-all
    /// button.
    /// </summary>
    private const int diamondConsume = 80;     //全领消费
    /// <summary>
    /// Seconds ShowBox waits before ShowStaticBox. It is also the first argument of TurnFrontDelay
    /// when the unpicked boxes are revealed.
    /// </summary>
    private const float threeBoxComeOutTime = 1.2f;    //三个箱子飞出来动画

    private GameObject sureBtn;
    private GameObject takeAllBtn;
    private UILabel sureBtnLbl;
    private UILabel takeallBtnLbl;
    private UILabel takeAllConsumeLabl;
    private GameObject gridObj;
    private GameObject threeBoxComeout;

    private bool init;

    private ExchangeGiftItem[] threeGifts;
    private ExchangeRotateGift[] threeRotate;

    /// <summary>
    /// Output ids for the three boxes by position. They are kept between ShowBox calls, so a call
    /// with null reuses the previous ids.
    /// </summary>
    private int[] outputsId = new int[3];
    /// <summary>
    /// Index of the box the server last reported as picked; -1 until the first pick reply.
    /// </summary>
    private int curLocClicked = -1;

    private ExchangePanel exchangeModule;

    void Awake()
    {
        // ShowBox also calls Init, so whichever runs first does the lookups.
        Init();
    }

    private void Init()
    {
        if (init)
            return;
        init = true;
        sureBtnLbl = transform.Find("OkBtn/Label").GetComponent<UILabel>();
        takeallBtnLbl = transform.Find("TakeAllBtn/Label").GetComponent<UILabel>();
        takeAllConsumeLabl = transform.Find("TakeAllBtn/DiamondNumLabel").GetComponent<UILabel>();
        gridObj = transform.Find("Grid").gameObject;
        sureBtn = transform.Find("OkBtn").gameObject;
        takeAllBtn = transform.Find("TakeAllBtn").gameObject;

        // The Grid is expected to have exactly three children, one per array slot, because the
        // loop indexes threeRotate by child index.
        threeRotate = new ExchangeRotateGift[3];
        for (int i = 0; i < gridObj.transform.childCount; i++)
        {
            threeRotate[i] = gridObj.transform.GetChild(i).gameObject.AddMissingComponent<ExchangeRotateGift>();
            // Assigned with =, which replaces any earlier click handler on that box; the buttons
            // below use +=.
            UIEventListener.Get(threeRotate[i].gameObject).onClick = OnRotateClick;
        }
        threeGifts = new ExchangeGiftItem[3];
        for (int i = 0; i < threeGifts.Length; i++)
        {
            // Each box's gift slot is its Front child, so the same index refers to the same box in
            // both arrays.
            threeGifts[i] = threeRotate[i].transform.Find("Front").gameObject.AddMissingComponent<ExchangeGiftItem>();
            
        }

        sureBtnLbl.text = LS.Str("common_ok");
        takeallBtnLbl.text = LS.Str("exchange_all_get");
        takeAllConsumeLabl.text = diamondConsume.ToString();

        UIEventListener.Get(sureBtn).onClick += OnSureBtnClick;
        UIEventListener.Get(takeAllBtn).onClick += OnTakeAllBtnClick;
    }

    //添加面板消息监听
    public void AddListener()
    {
        // Registers the pick and bulk replies for the current exchange type only. The type must
        // not change before RemoveListener, or the removal targets another protocol pair and this
        // pair stays registered.
        if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Banana)
        {
            Messenger.AddListenerProtocol(20551006.ToString(), GC_CONVERT_BANANA_ONE);
            Messenger.AddListenerProtocol(20551008.ToString(), GC_CONVERT_BANANA_MORE);
        }
        else if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Farm)
        {
            Messenger.AddListenerProtocol(20561006.ToString(), GC_CONVERT_FARMLAND_ONE);
            Messenger.AddListenerProtocol(20561008.ToString(), GC_CONVERT_FARMLAND_MORE);
        }
        else if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Steal)
        {
            Messenger.AddListenerProtocol(20571006.ToString(), GC_CONVERT_JEWEL_ONE);
            Messenger.AddListenerProtocol(20571008.ToString(), GC_CONVERT_JEWEL_MORE);
        }
    }

    //移除面板消息监听
    public void RemoveListener()
    {
        // Mirrors AddListener and picks the pair by the same exchange type.
        if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Banana)
        {
            Messenger.RemoveListenerProtocol(20551006.ToString(), GC_CONVERT_BANANA_ONE);
            Messenger.RemoveListenerProtocol(20551008.ToString(), GC_CONVERT_BANANA_MORE);
        }
        else if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Farm)
        {
            Messenger.RemoveListenerProtocol(20561006.ToString(), GC_CONVERT_FARMLAND_ONE);
            Messenger.RemoveListenerProtocol(20561008.ToString(), GC_CONVERT_FARMLAND_MORE);
        }
        else if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Steal)
        {
            Messenger.RemoveListenerProtocol(20571006.ToString(), GC_CONVERT_JEWEL_ONE);
            Messenger.RemoveListenerProtocol(20571008.ToString(), GC_CONVERT_JEWEL_MORE);
        }
    }

    #region 消息监听
    /// <summary>
    /// Pick reply: a nonzero status shows the error and leaves the boxes untouched. On success the
    /// server's index chooses the claimed box, not the clicked one. For example, index 2 claims box
    /// 2 and reveals boxes 0 and 1 after the delay.
    /// </summary>
    private void GC_CONVERT_BANANA_ONE(object obj)
    {
        C2055_GC_CONVERT_BANANA_ONE rev = (C2055_GC_CONVERT_BANANA_ONE)obj;
        if (rev.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(rev.status));
            return;
        }
        // The index addresses arrays of length 3, so it must be 0 to 2.
        curLocClicked = rev.index;
        SetAlreadyGet(curLocClicked, outputsId[curLocClicked]);
        ShowSureBtn();
        
        int temp = 1;
        for (int i = 0; i < threeRotate.Length; i++)
        {
            if (i != curLocClicked)
            {
                threeGifts[i].SetData(outputsId[i]);
                threeRotate[i].TurnFrontDelay(threeBoxComeOutTime, 0.8f);
                temp++;
            }
        }

    }
    /// <summary>
    /// Bulk reply: on success the panel is deactivated, and no box is updated.
    /// </summary>
    private void GC_CONVERT_BANANA_MORE(object obj)
    {
        C2055_GC_CONVERT_BANANA_MORE rev = (C2055_GC_CONVERT_BANANA_MORE)obj;
        if (rev.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(rev.status));
            return;
        }
        HideAll();
    }
    /// <summary>
    /// Same flow as the banana pick reply, for the farmland protocol.
    /// </summary>
    private void GC_CONVERT_FARMLAND_ONE(object obj)
    {
        C2056_GC_CONVERT_FARMLAND_ONE rev = (C2056_GC_CONVERT_FARMLAND_ONE)obj;
        if (rev.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(rev.status));
            return;
        }
        curLocClicked = rev.index;
        SetAlreadyGet(curLocClicked, outputsId[curLocClicked]);
        ShowSureBtn();

        int temp = 1;
        for (int i = 0; i < threeRotate.Length; i++)
        {
            if (i != curLocClicked)
            {
                threeGifts[i].SetData(outputsId[i]);
                threeRotate[i].TurnFrontDelay(threeBoxComeOutTime, 0.8f);
                temp++;
            }
        }
    }
    /// <summary>
    /// Same as the banana bulk reply, for the farmland protocol.
    /// </summary>
    private void GC_CONVERT_FARMLAND_MORE(object obj)
    {
        C2056_GC_CONVERT_FARMLAND_MORE rev = (C2056_GC_CONVERT_FARMLAND_MORE)obj;
        if (rev.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(rev.status));
            return;
        }
        HideAll();
    }
    /// <summary>
    /// Same flow as the banana pick reply, for the jewel protocol.
    /// </summary>
    private void GC_CONVERT_JEWEL_ONE(object obj)
    {
        C2057_GC_CONVERT_JEWEL_ONE rev = (C2057_GC_CONVERT_JEWEL_ONE)obj;
        if (rev.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(rev.status));
            return;
        }
        curLocClicked = rev.index;
        SetAlreadyGet(curLocClicked, outputsId[curLocClicked]);
        ShowSureBtn();

        int temp = 1;
        for (int i = 0; i < threeRotate.Length; i++)
        {
            if (i != curLocClicked)
            {
                threeGifts[i].SetData(outputsId[i]);
                threeRotate[i].TurnFrontDelay(threeBoxComeOutTime, 0.8f);
                temp++;
            }
        }
    }
    /// <summary>
    /// Same as the banana bulk reply, for the jewel protocol.
    /// </summary>
    private void GC_CONVERT_JEWEL_MORE(object obj)
    {
        C2057_GC_CONVERT_JEWEL_MORE rev = (C2057_GC_CONVERT_JEWEL_MORE)obj;
        if (rev.status != 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage(ErrorInfo.GetInfo(rev.status));
            return;
        }
        HideAll();
    }
    #endregion

    /// <summary>
    /// Shows both buttons again after a successful pick; ShowBox hides them.
    /// </summary>
    private void ShowSureBtn()
    {
        sureBtn.SetActive(true);
        takeAllBtn.SetActive(true);
    }

    private void HideAll()
    {
        this.gameObject.SetActive(false);
    }

    public void ShowBox(int[] outputs = null)
    {
        Init();
        if (outputs != null)
        {
            // Copies at most three ids. A shorter array leaves the remaining positions with their
            // previous ids; for example, {7, 9} keeps outputsId[2] from the last call.
            for (int i = 0; i < outputs.Length && i < outputsId.Length; i++)
            {
                outputsId[i] = outputs[i];
            }
        }
        for (int i = 0; i < threeGifts.Length; i++)
        {
            threeGifts[i].SetData(outputsId[i]);
            threeGifts[i].HideAlreadyGet();
        }

        // The effect is instantiated once under this panel and then reused. Toggling it off and on
        // below re-enables it on every call.
        if (threeBoxComeout == null)
        {
            threeBoxComeout = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_jiaoyibaoxiang01", gameObject);
        }
        for (int i = 0; i < threeRotate.Length; i++)
        {
            threeRotate[i].HideAll();
        }
        threeBoxComeout.SetActive(false);
        threeBoxComeout.SetActive(true);
        // Invoke looks the method up by name, so renaming ShowStaticBox means it is no longer
        // called, with no compile error.
        Invoke("ShowStaticBox", threeBoxComeOutTime);
        // The buttons stay hidden until a pick reply calls ShowSureBtn.
        sureBtn.SetActive(false);
        takeAllBtn.SetActive(false);
    }

    //显示静态箱子
    private void ShowStaticBox()
    {
        for (int i = 0; i < threeRotate.Length; i++)
        {
            threeRotate[i].TurnBack();
        }
    }

    /// <summary>
    /// Marks the box as claimed and redraws its slot with the base int SetItemData, so the name
    /// label keeps the text ShowBox wrote. The box flips at once, without the delay the other boxes
    /// get.
    /// </summary>
    private void SetAlreadyGet(int locIndex, int ouputId)
    {
        threeGifts[locIndex].ShowAlreadyGet();
        threeGifts[locIndex].SetItemData(ouputId);
        threeRotate[locIndex].TurnFront();
    }

    /// <summary>
    /// Maps the clicked object back to its index; an object that matches no box falls back to index
    /// 0. Face-up boxes ignore clicks, so a box can only be picked while it shows its back.
    /// </summary>
    private void OnRotateClick(GameObject obj)
    {
        int temp = 0;
        for (int i = 0; i < threeRotate.Length; i++)
        {
            if (obj == threeRotate[i].gameObject)
            {
                temp = i;
                break;
            }
        }

        if (!threeRotate[temp].isFront())
        {
            OnGiftBackClick(temp);
        }
    }
    public void OnGiftBackClick(int locIndex)
    {
        // Only sends the request, with locIndex cast to byte; no local state changes until the
        // matching reply arrives.
        if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Banana)
        {
            //将香蕉转入对应格子
            C2055_CG_CONVERT_BANANA_ONE_1005 t = new C2055_CG_CONVERT_BANANA_ONE_1005();
            t.index = (byte)locIndex;
            NetService.Send(t);
        }
        else if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Farm)
        {
            //将农场地契转入对应格子
            C2056_CG_CONVERT_FARMLAND_ONE_1005 t = new C2056_CG_CONVERT_FARMLAND_ONE_1005();
            t.index = (byte)locIndex;
            NetService.Send(t);
        }
        else if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Steal)
        {
            //将宝石转入对应格子
            C2057_CG_CONVERT_JEWEL_ONE_1005 t = new C2057_CG_CONVERT_JEWEL_ONE_1005();
            t.index = (byte)locIndex;
            NetService.Send(t);
        }

    }
    public void SetExchangeModule(ExchangePanel module)
    {
        // All protocol selection and click handling read exchangeType from this module.
        this.exchangeModule = module;
    }

    private void OnSureBtnClick(GameObject obj)
    {
        // Deactivates the panel without sending anything to the server.
        HideAll();
    }

    private void OnTakeAllBtnClick(GameObject obj)
    {
        // Compares the locally held diamond count with the fixed cost: 80 or more sends the bulk
        // request, while 79 opens a two-button prompt. A nonzero status in the reply is still
        // reported as an error.
        if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Banana)
        {
            //一键领取钻石确认
            int sunmValue = diamondConsume;
            if (GlobalData.PlayerVo.diamond >= sunmValue)
            {
                NetService.Send(new C2055_CG_CONVERT_BANANA_MORE_1007());
            }
            else
            {

                // The confirm callback checks the recharge switch first and stops with a tooltip
                // if it is off. Otherwise it plays a sound, destroys the box effect, and opens the
                // shop window.
                ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("common_zuanshibugou"), () =>
                {
                    if (!GameCommonValue.OpenRecharge)
                    {
                        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                        return;
                    }
                    AudioManager.Play(AudioEnum.Audio_First_Window);
                    if (threeBoxComeout != null)
                        NGUITools.Destroy(threeBoxComeout.gameObject);
                    WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);
                });
            }
        }
        else if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Farm)
        {
            //一键领取农场地契
            int sunmValue = diamondConsume;
            // Same check and prompt as the banana branch, sending the farmland bulk request.
            if (GlobalData.PlayerVo.diamond >= sunmValue)
            {
                NetService.Send(new C2056_CG_CONVERT_FARMLAND_MORE_1007());
            }
            else
            {
                ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("common_zuanshibugou"), () =>
                {
                    if (!GameCommonValue.OpenRecharge)
                    {
                        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                        return;
                    }
                    AudioManager.Play(AudioEnum.Audio_First_Window);
                    if (threeBoxComeout != null)
                        NGUITools.Destroy(threeBoxComeout.gameObject);
                    WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);
                });
            }
        }
        else if (exchangeModule.exchangeType == ExchangePanel.ExchangeType.Steal)
        {
            //一键领取宝石
            int sunmValue = diamondConsume;
            // Same check and prompt as the banana branch, sending the jewel bulk request.
            if (GlobalData.PlayerVo.diamond >= sunmValue)
            {
                NetService.Send(new C2057_CG_CONVERT_JEWEL_MORE_1007());
            }
            else
            {
                ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("common_zuanshibugou"), () =>
                {
                    if (!GameCommonValue.OpenRecharge)
                    {
                        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                        return;
                    }
                    AudioManager.Play(AudioEnum.Audio_First_Window);
                    if (threeBoxComeout != null)
                        NGUITools.Destroy(threeBoxComeout.gameObject);
                    WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);
                });
            }
        }
        
    }

}

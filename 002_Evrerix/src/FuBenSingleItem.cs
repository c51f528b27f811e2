/*
 * Drives one entry button in the collection panel. UpdateInfoData takes the server entry, looks up
 * its local template by fuBenId, and sets the icon, type sprite, name and a hint. The hint shows a
 * lock text, a cooldown countdown or the remaining count. Whether the entry is open depends on
 * function-unlock flags picked by the template's type and function id. A click on an open entry
 * that the cooldown does not block plays a sound and opens the matching window, with the
 * collection panel as its parent. A Clock drives the countdown through CDTimer and OnFinishCD.
 */
using UnityEngine;
using Civil.Const;
using Civil.Data;
using Common.Data;

public class FuBenSingleItem : WindowControl 
{
    private bool isOpen = false;
    /// <summary>
    /// True when no cooldown is running: UpdateInfoData sets it false only when it starts a
    /// countdown, and OnFinishCD sets it back to true.
    /// </summary>
    private bool isCdTime = false;

    private UISprite fuBneIcon;
    private UISprite fuBenType;
    private UILabel fuBenName;
    private UILabel fuBenHint;
    private Clock clockTime;

    /// <summary>
    /// Holds the last non-null entry from UpdateInfoData; while it is null, clicks return early.
    /// </summary>
    private FuBenItem fuBenData;

    //跳转界面
    public FuBenCollectPanel fuBenCollectPanel;

    //初始化化
    public override void Initialize()
    {
        fuBneIcon = transform.Find("FuBenIcon").GetComponent<UISprite>();
        fuBenType = transform.Find("FuBenType").GetComponent<UISprite>();
        fuBenName = transform.Find("FuBenName").GetComponent<UILabel>();
        fuBenHint = transform.Find("FuBenHint").GetComponent<UILabel>();
        UIEventListener.Get(gameObject).onClick += OnClickGoToPlacel;
    }

    private void OnClickGoToPlacel(GameObject go)
    {
        if (!isOpen)
            return;
        if (fuBenData == null)
            return;

        FuBenLocalItem template = GlobalData.FuBenCollectManager.FuBenLocalList[fuBenData.fuBenId];
        if (template == null)
            return;

        // While a countdown runs, a Battle entry with a positive maxCount shows an error tooltip
        // instead of opening.
        if (!isCdTime && template.fuBenType == FuBenType.Battle && fuBenData.maxCount > 0)
        {
            string info = LS.Str("yiji_lengquezhong");
            ApplicationGlobal.tooltip.TooltipErrorMessage(info);
            return;
        }

        // Dispatch goes by template type, then by function id. An id not listed here does nothing,
        // and only Maze and Deadman play Audio_First_Window.
        switch (template.fuBenType)
        {
            case FuBenType.Battle:
                switch (template.fuBenFunctionId)
                {
                    case (int)FuBenTypeFunctionId.Maze:
                        AudioManager.Play(AudioEnum.Audio_First_Window);
                        CruciataPanel cruciataPanel = WindowStack.Instance.OpenWindow(WindowResId.CruciataPanel, fuBenCollectPanel, true) as CruciataPanel;
                        // CruciataPanel needs ShowPanel called after it opens.
                        cruciataPanel.ShowPanel();
                        break;
                    case (int)FuBenTypeFunctionId.Deadman:
                        AudioManager.Play(AudioEnum.Audio_First_Window);
                        WindowStack.Instance.OpenWindow(WindowResId.BigSailPanel,fuBenCollectPanel, true);
                        break;
                    case (int)FuBenTypeFunctionId.DiamondWar:
                        AudioManager.Play(AudioEnum.Audio_Popup_Window);
                        WindowStack.Instance.OpenWindow(WindowResId.ScoopDiamondPanel, fuBenCollectPanel, true);
                        break;
                    case (int)FuBenTypeFunctionId.EgyptMap:
                        AudioManager.Play(AudioEnum.Audio_Popup_Window);
                        WindowStack.Instance.OpenWindow(WindowResId.PyramidMapPanel, fuBenCollectPanel, true);
                        break;
                    case (int)FuBenTypeFunctionId.Colosseum:
                        AudioManager.Play(AudioEnum.Audio_Popup_Window);
                        WindowStack.Instance.OpenWindow(WindowResId.ColosseumPanel, fuBenCollectPanel, true);
                        break;
                    case (int)FuBenTypeFunctionId.Escort:
                        AudioManager.Play(AudioEnum.Audio_Popup_Window);
                        WindowStack.Instance.OpenWindow(WindowResId.EscortPanel, fuBenCollectPanel, true);
                        break;
                }
                break;
            case FuBenType.Store:
                switch (template.fuBenFunctionId)
                {
                    case (int)FuBenTypeFunctionId.Store:
                        AudioManager.Play(AudioEnum.Audio_Popup_Window);
                        // The store type must be set before StorePanel opens.
                        GlobalData.StoresBaseVO.CurrentType = StoreBaseVO.StoreType.Store;
                        WindowStack.Instance.OpenWindow(WindowResId.StorePanel, fuBenCollectPanel, true);
                        break;
                    case (int)FuBenTypeFunctionId.VipShop:
                        AudioManager.Play(AudioEnum.Audio_Popup_Window);
                        WindowStack.Instance.OpenWindow(WindowResId.VipShopPanel, fuBenCollectPanel, true);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// 从协议里读取副本数据
    /// </summary>
    public void UpdateInfoData(FuBenItem fuBenItemData)
    {
        // A null entry leaves the item exactly as it was, including the hint's visibility.
        if (fuBenItemData == null)
            return;
        fuBenHint.gameObject.SetActive(true);
        fuBenData = fuBenItemData;

        FuBenLocalItem template = GlobalData.FuBenCollectManager.FuBenLocalList[fuBenData.fuBenId];
        if (template == null)
            return;

        if (template.fuBenCdTime > 0)
        {
            // AddMissingComponent reuses an existing Clock, so repeated updates keep a single
            // Clock.
            clockTime = NGUITools.AddMissingComponent<Clock>(gameObject);
        }

        if(template.fuBenType == FuBenType.Battle)
        {
            fuBenType.spriteName = "icon_yijiwanfa-zhandou";
        }
        else if(template.fuBenType == FuBenType.Store)
        {
            fuBenType.spriteName = "icon_yijiwanfa-shangdian";
        }
        fuBenName.text = template.fuBenName;
        fuBneIcon.spriteName = template.fuBenIconName;
        isOpen = CheckIsOpen(fuBenData);
        // A closed entry turns black, loses its collider so it cannot be clicked, and shows the
        // template's info text in red.
        if (!isOpen)
        {
            fuBneIcon.color = Color.black;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            string str = template.fuBenInfo;
            fuBenHint.text = Util.Instance.GetStringColor(str, ColorType.Red);
        }
        else
        {
            fuBneIcon.color = Color.white;
            gameObject.GetComponent<BoxCollider>().enabled = true;
            //是否在副本cd时间里
            long cdTime = fuBenData.cdTime / 1000;
            isCdTime = true;
            if (cdTime > 0)
            {
                isCdTime = false;
                clockTime.CountDown(CDTimer, cdTime + 1);
                clockTime.OnFinish = OnFinishCD;
            }
            else
            {
                // When counts are left, the hint reads (left/max) with left in green; leftCount 2
                // and maxCount 5 give (2/5).
                if (fuBenData.leftCount > 0)
                {
                    string countStr = fuBenData.leftCount.ToString();
                    fuBenHint.text = "(" + Util.Instance.GetStringColor(countStr, ColorType.Green) + "/" + fuBenData.maxCount + ")";
                }
                else
                {
                    // When nothing is left, a Battle entry with maxCount above 0 shows a red
                    // localized text. A Battle entry with maxCount 0 keeps its previous hint.
                    if (template.fuBenType == FuBenType.Battle)
                    {
                        if (fuBenData.maxCount > 0)
                        {
                            string countStr = LS.Str("yiji_cishuyongwan");
                            fuBenHint.text = Util.Instance.GetStringColor(countStr, ColorType.Red);
                        }
                    }
                    else if(template.fuBenType == FuBenType.Store)
                    {
                        // A Store entry whose template max count is 0 hides the hint. Any other
                        // Store entry keeps its previous text.
                        if (template.fuBenMaxCount == 0)
                        {
                            fuBenHint.gameObject.SetActive(false);
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// 倒计时的计数器
    /// </summary>
    private void CDTimer(long val)
    {
        // The tick value is cast to int, formatted as hour time and shown in red.
        string timerStr = GameUtils.GetStringHourTime((int)val, 2);
        fuBenHint.text = Util.Instance.GetStringColor(timerStr, ColorType.Red);
    }

    /// <summary>
    /// 倒计时过后显示次数
    /// </summary>
    private void OnFinishCD()
    {
        // Clears the cooldown block so clicks go through, then shows the count as (left/max), even
        // when left is 0.
        isCdTime = true;
        string countStr = fuBenData.leftCount.ToString();
        fuBenHint.text = "(" + Util.Instance.GetStringColor(countStr, ColorType.Green) + "/" + fuBenData.maxCount + ")";
    }

    private bool CheckIsOpen(FuBenItem data)
    {
        bool isOpen = false;
        int fubenId = data.fuBenId;
        FuBenLocalItem template = GlobalData.FuBenCollectManager.FuBenLocalList[fubenId];
        if (template == null)
            return false;

        switch (template.fuBenType)
        {
            case FuBenType.Battle:
                switch (template.fuBenFunctionId)
                {
                    case (int)FuBenTypeFunctionId.Maze:
                        // The Maze entry is gated by the STORY flag rather than a flag of its own.
                        isOpen = GlobalData.FunctionOpenVO.GetState(EFunctions.STORY);
                        break;
                    case (int)FuBenTypeFunctionId.Deadman:
                        isOpen = GlobalData.FunctionOpenVO.GetState(EFunctions.Deadman);
                        break;
                    case (int)FuBenTypeFunctionId.DiamondWar:
                        isOpen = GlobalData.FunctionOpenVO.GetState(EFunctions.DiamondWar);
                        break;
                    case (int)FuBenTypeFunctionId.EgyptMap:
                        isOpen = GlobalData.FunctionOpenVO.GetState(EFunctions.EgyptMap);
                        break;
                    case (int)FuBenTypeFunctionId.Colosseum:
                        isOpen = GlobalData.FunctionOpenVO.GetState(EFunctions.Colosseum);
                        break;
                    case (int)FuBenTypeFunctionId.Escort:
                        isOpen = GlobalData.FunctionOpenVO.GetState(EFunctions.Escort);
                        break;
                }
                break;
            case FuBenType.Store:
                switch (template.fuBenFunctionId)
                {
                    case (int)FuBenTypeFunctionId.Store:
                        isOpen = GlobalData.FunctionOpenVO.GetState(EFunctions.Store);
                        break;
                    case (int)FuBenTypeFunctionId.VipShop:
                        isOpen = GlobalData.FunctionOpenVO.GetState(EFunctions.VipShop);
                        break;
                }
                break;
        }
        // A missing template, or any type or function id not matched above, leaves the entry
        // closed.
        return isOpen;
    }
}

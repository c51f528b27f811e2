/*
 * Shows a city's castellan panel. On enable it asks the server for the city's data, and
 * GC_GET_CITY_SHOW fills the labels, picks the castellan or visitor layout, and starts two
 * one-second countdowns, one for the next revenue and one for protection time. Server replies
 * arrive through Messenger listeners, which are added in Initialize and removed in Dispose. Praise
 * replies update reputation, remaining uses and the diamond pool. Revenue-time replies can advance
 * the revenue count that drives the six reward boxes and the progress bar. When the revenue
 * countdown runs out it pauses, requests a new time, and resumes once the reply comes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Civil.Data.Fight;

public class CityWarCastellanPanel : JallavanDialogBase
{

    private GameObject btn_close;
    private UISprite sprite_icon;

    private GameObject bannerButton;
    private UISprite sprite_banner_banner;
    private UILabel label_bannerName;

    // 城主
    private UILabel label_parise;
    private UILabel label_reputation;
    private UIButton btn_reputation;
    private UILabel label_name;
    private UILabel label_cityName;
    private UILabel label_docount;
    private UILabel label_currentCount;
    private UIButton btn_praise;
    private UIButton btn_slander;
    /// <summary>
    /// The slander button gets this sprite back whenever praising is allowed; when praising is not
    /// allowed, it takes the praise button's normal sprite instead.
    /// </summary>
    private readonly string slanderNormalSprite = "bth-b";

    private UISprite sprite_diamondBtn;

    private GameObject trans_castellanEffect;
    private GameObject trans_effectParent;
    // 非城主
    private GameObject sprite_award;
    private UILabel label_award;
    private UILabel label_revenueTime;

    private UILabel label_protectTime;


    List<Castellan> list_castellan = new List<Castellan>();
    private GameObject awardContainer;
    private UILabel label_diamond;

    /// <summary>
    /// Holds the six reward box effects under keys 1 to 6, matching Sprite_Box1 to Sprite_Box6; box
    /// ids from the server and from RevenueBoxList are used directly as keys.
    /// </summary>
    private Dictionary<int, CityWarSpriteEffect> sprite_boxs;

    private UIProgressBar boxs_bar;
    /// <summary>
    /// Bar positions of the box boundaries. For counts within a group of six, entry n is where
    /// segment n starts; entries 6 and 7 bound the span used once a full group of six is reached.
    /// </summary>
    private float[] bar_value = { 0, 0.1f, 0.25f, 0.4f, 0.55f, 0.75f, 0.9f, 1 };

    /// <summary>
    /// Remaining praise or slander uses, set by UpdatePraise; zero makes both buttons show an error
    /// instead of sending a request.
    /// </summary>
    private int residuseTimes = 0;

    /// <summary>
    /// True from the moment a new revenue time is requested until the reply arrives;
    /// UpdateRevenueTime skips its ticks meanwhile.
    /// </summary>
    private bool isRequestTime = false;

    /// <summary>
    /// Milliseconds until the next revenue, lowered by 1000 on each tick.
    /// </summary>
    private int revenueTime = 0;

    /// <summary>
    /// Real time of the last revenue-time request; only the log line in UpdateRevenueTime reads it.
    /// </summary>
    private float RequestTime = 0;

    /// <summary>
    /// Milliseconds of protection left, counted down the same way as revenueTime.
    /// </summary>
    private int protectTime = 0;

    /// <summary>
    /// Length in seconds of each revenue interval; index i holds record i+1 of city_revenue_time.
    /// </summary>
    List<int> time_value = new List<int>();

    private bool isCanRevenue = false;
    private int currentRevenueCount = 0;

    //我是不是城主
    private bool isCastellan = false;
    private int currentAddDiamondTime = 0;

    private int currentId = 0;

    private UILabel label_effect;

    public int ChangeBannerTime
    {
        get { return changeBannerTime; }
    }

    /// <summary>
    /// Banner change cooldown in milliseconds, taken from setIconCDTime and passed to the banner
    /// colour panel when it opens.
    /// </summary>
    private int changeBannerTime = 0;

    private ListRevenue[] rewardList;
    private List<ListPraise> praiseList;

    protected override void OnEnable()
    {
        base.OnEnable();

        // Each enable asks again for the city's data; the reply reaches GC_GET_CITY_SHOW, which
        // refills the whole panel.
        CitySystemDataModel.Instance.CG_GET_CITY_SHOW(GlobalData.CitySystemVo.CityWarCityId);
    }

    protected override void Initialize()
    {
        base.Initialize();

        btn_close = Find("Button_Back") as GameObject;
        sprite_icon = Find("Sprite_Icon") as UISprite;

        bannerButton = Find("BannerButton") as GameObject;
        sprite_banner_banner = Find("Sprite_Banner") as UISprite;
        label_bannerName = Find("Sprite_Banner_Label_Name") as UILabel;
        (Find("Label_BannerName") as UILabel).text = LS.Str("city_war_sz");

        (Find("Label_Tip6") as UILabel).text = LS.Str("city_war_qzsz");
        (Find("Button_Praise_Label") as UILabel).text = LS.Str("castellan_praise");
        (Find("Button_Slander_Label") as UILabel).text = LS.Str("castellan_slander");

        (Find("Label_Tip4") as UILabel).text = LS.Str("castellan_next_tax");
        label_reputation = Find("Label_Reputation") as UILabel;

        btn_reputation = Find("Button_Reputation") as UIButton;
        label_name = Find("Label_CastellanName") as UILabel;
        label_cityName = Find("Label_Title") as UILabel;

        label_docount = Find("Label_DoCount") as UILabel;

        label_currentCount = Find("Label_CurrentCount") as UILabel;

        btn_praise = Find("Button_Praise") as UIButton;
        btn_slander = Find("Button_Slander") as UIButton;

        sprite_diamondBtn = Find("Sprite_DiamondBtn") as UISprite;

        (Find("AwardContainer_Label_Tip3") as UILabel).text = LS.Str("castellan_gift");



        trans_castellanEffect = Find("Panel_CastellanEffect") as GameObject;
        trans_effectParent = Find("Effect") as GameObject;
        label_effect = Find("Label_Effect") as UILabel;

        sprite_award = Find("Sprite_Award") as GameObject;

        label_award = Find("Label_Diamond") as UILabel;

        (Find("Label_Award") as UILabel).text = LS.Str("city_war_jc");

        label_revenueTime = Find("Label_RevenueTime") as UILabel;

        label_protectTime = Find("Label_ProtectTime") as UILabel;

        (Find("Sprite_Left_Label") as UILabel).text = LS.Str("city_war_bhsj");
        (Find("Sprite_Right_Label") as UILabel).text = LS.Str("city_war_mgd");

        awardContainer = Find("AwardContainer") as GameObject;

        label_diamond = Find("AwardContainer_Label_Diamond") as UILabel;

        sprite_boxs = new Dictionary<int, CityWarSpriteEffect>();
        // Attaches a CityWarSpriteEffect to each box sprite, gives it this window as parent, and
        // stores it under its number.
        for(int i=1;i<7;i++)
        {
            CityWarSpriteEffect temp = (Find("Sprite_Box" + i) as GameObject).AddComponent<CityWarSpriteEffect>();
            temp.ParWindow = this;
            sprite_boxs.Add(i, temp);
        }

        boxs_bar = Find("ProgressBar") as UIProgressBar;
        boxs_bar.value = 0;

        var actTimeDic = DATA.GetItemsByFilename("city_revenue_time") as Dictionary<int, object>;
        var timeCount = actTimeDic.Count;
        // Records are read by id 1 through Count, so the ids must run without gaps from 1, or the
        // dictionary lookup throws.
        for (var i = 0; i < timeCount; i++)
        {
            time_value.Add(((City_revenue_timeData)actTimeDic[i + 1]).time);
        }

        // The banner and diamond handlers return at once unless isCastellan, which
        // GC_GET_CITY_SHOW sets.
        UIEventListener.Get(bannerButton).onClick = OnClickBanner;
        UIEventListener.Get(btn_close).onClick += OnClickClose;
        UIEventListener.Get(btn_reputation.gameObject).onClick += OnClickReputation;
        UIEventListener.Get(btn_praise.gameObject).onClick += OnClickPraise;
        UIEventListener.Get(btn_slander.gameObject).onClick += OnClickSlander;
        UIEventListener.Get(label_diamond.gameObject).onClick = OnClickDiamond;


        // Each listener has a matching RemoveListener in Dispose with the same key and handler.
        // The praise reply uses the CG_CITY_PRAISE key, so both places must change together.
        Messenger.AddListener<C3036_GC_CITY_PRAISE>(CityWarEvent.CG_CITY_PRAISE.ToString(), GC_CITY_PRAISE);
        Messenger.AddListener<C3036_GC_PUSH_PRAISE>(CityWarEvent.GC_PUSH_PRAISE.ToString(), GC_PUSH_PRAISE);
        Messenger.AddListener<C3036_GC_CITY_REVENUE>(CityWarEvent.GC_CITY_REVENUE.ToString(), GC_CITY_REVENUE);
        Messenger.AddListener(CityWarEvent.GC_CITY_ADD_DIAMOND.ToString(), GC_CITY_ADD_DIAMOND);
        Messenger.AddListener<C3036_GC_UPDATE_REVENUE_TIME>(CityWarEvent.GC_UPDATE_REVENUE_TIME.ToString(), GC_UPDATE_REVENUE_TIME);
        Messenger.AddListener<C3036_GC_GET_CITY_SHOW>(CityWarEvent.CG_GET_CITY_SHOW.ToString(), GC_GET_CITY_SHOW);
    }

    private void OnClickBanner(GameObject go)
    {
        if (isCastellan == false)
        {
            return;
        }
        CityWarBannerColorPanel panel = (CityWarBannerColorPanel)WindowStack.Instance.OpenWindow(WindowResId.CityWarBannerColorPanel,this);
        panel.SetChangeBannerTime(changeBannerTime);
    }

    private void OnClickDiamond(GameObject go)
    {
        if (isCastellan == false)
        {
            return;
        }
        currentAddDiamondTime = 0;


        // Seeds the diamond panel with the pool shown here; after the server accepts the new
        // total, GC_CITY_ADD_DIAMOND reads it back.
        CityWarDiamondPanel panel = (CityWarDiamondPanel)WindowStack.Instance.OpenWindow(WindowResId.CityWarDiamondPanel,this);

        panel.ShowDiamondLabel(label_diamond.text);
    }

    private void GC_CITY_ADD_DIAMOND()
    {
        // Runs once the server accepts an addition. The diamond panel opened by OnClickDiamond
        // must still be open, because its input supplies the new pool for both labels before it is
        // closed.
        CityWarDiamondPanel panel = (CityWarDiamondPanel)WindowStack.Instance.GetWindow(WindowResId.CityWarDiamondPanel);

        label_diamond.text = panel.GetInputDiamond();
        label_award.text = panel.GetInputDiamond();

        panel.Close();
    }

    private void OnClickReputation(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Tips_Window);

        CityWarCastellanListPanel panel = (CityWarCastellanListPanel)WindowStack.Instance.OpenWindow(WindowResId.CityWarCastellanListPanel,this);

        // Passes the list that GC_GET_CITY_SHOW built and GC_PUSH_PRAISE extended.
        panel.UpdateCastellan(praiseList);
    }

    private void OnClickClose(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);

        // Both repeating countdowns are stopped before the window closes.
        if (IsInvoking("UpdateRevenueTime"))
        {
            CancelInvoke("UpdateRevenueTime");
        }
        if (IsInvoking("UpdateProtectTime"))
        {
            CancelInvoke("UpdateProtectTime");
        }
        Close();
    }

    public void GC_GET_CITY_SHOW(C3036_GC_GET_CITY_SHOW data)
    {
        NGUITools.SetActive(gameObject,true);
        isCastellan = data.playerId.Equals(GlobalData.PlayerVo.playerId);
        isCanRevenue = data.isCanRevenue == 1;

        // 城市id 
        currentId = data.cityId;

        // The castellan layout hides the praise and slander buttons and the count labels, and
        // shows the diamond pool and banner button; the visitor layout does the reverse.
        if (isCastellan)
        {
            NGUITools.SetActive(btn_praise.gameObject, false);
            NGUITools.SetActive(btn_slander.gameObject, false);
            NGUITools.SetActive(awardContainer, true);
            NGUITools.SetActive(bannerButton, true);
            NGUITools.SetActive(sprite_award.gameObject, false);
            NGUITools.SetActive(label_docount.gameObject, false);
            NGUITools.SetActive(label_currentCount.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(btn_praise.gameObject, true);
            btn_praise.isEnabled = data.isCanPraise == 1 && isCastellan == false;

            NGUITools.SetActive(btn_slander.gameObject, true);
            // When praising is allowed, the slander button is enabled with its own sprite;
            // otherwise it is disabled and given the praise button's normal sprite.
            if (data.isCanPraise == 1)
            {
                btn_slander.isEnabled = true;
                btn_slander.normalSprite = slanderNormalSprite;
            }
            else
            {
                btn_slander.isEnabled = false;
                btn_slander.normalSprite = btn_praise.normalSprite;
            }
            
            NGUITools.SetActive(awardContainer, false);
            NGUITools.SetActive(bannerButton, false);
            NGUITools.SetActive(sprite_award.gameObject, true);
            NGUITools.SetActive(label_docount.gameObject, true);
            NGUITools.SetActive(label_currentCount.gameObject, true);
        }

        sprite_icon.spriteName = ((Player_iconData)DATA.GetItemInFileById("player_icon", data.iconId)).icon_id.ToString();
        label_reputation.text = data.praiseVal.ToString();
        label_name.text = LS.StrWithCharp(data.name);

        label_cityName.text = GlobalData.CitySystemVo.CityDictionary[GlobalData.CitySystemVo.CurrentCity].BaseData.name;
        // UpdatePraise takes praiseCount as the remaining uses and 1 or 0 for whether praising is
        // allowed now; for example, praiseCount 3 with isCanPraise 1 shows 3 and 1.
        var func = data.isCanPraise == 1 ? 1 : 0;
        UpdatePraise(data.praiseCount, func);

        // Copied into a List so that GC_PUSH_PRAISE can append to it.
        praiseList = data.praiseList.ToList();

        label_diamond.text = data.diamond.ToString();
        label_award.text = data.diamond.ToString();
        currentRevenueCount = data.revenueCount;

        // UpdateBoxes and UpdateBar both read currentRevenueCount, so it is set before either one
        // runs.
        UpdateBoxes(currentRevenueCount);

        rewardList = data.revenueList;
        // UpdateBanner takes the first character of label_name, so it must run after the name is
        // set above; an empty name would make that indexing throw.
        UpdateBanner();
        // Server times arrive in seconds and are kept in milliseconds.
        revenueTime = data.nextRevenueTime * 1000;
        protectTime = data.protectTime * 1000;

        UpdateBar(revenueTime);

        // Both timers start at once with delay 0, so the first tick subtracts one second
        // immediately; those of an earlier answer stop first.
        CancelInvoke("UpdateRevenueTime");
        CancelInvoke("UpdateProtectTime");
        InvokeRepeating("UpdateRevenueTime", 0, 1);
        InvokeRepeating("UpdateProtectTime", 0, 1);

        changeBannerTime = data.setIconCDTime * 1000;
    }

    private void UpdateBoxes(int count)
    {
        Debug.LogError("   updateboxes  count " + count + "  GlobalData.CitySystemVo.RevenueBoxList.Count " + GlobalData.CitySystemVo.RevenueBoxList.Count);
        // Finds the group of six that holds the latest count; an exact multiple of six stays on
        // the group it completes. Counts 0 and 6 give boxes 1 to 6, and counts 8 and 12 give boxes
        // 7 to 12.
        var reCount = (int)(count / 6);
        reCount = count > 0 && count % 6 == 0 ? reCount - 1 : reCount;
        var counts = reCount * 6;
        for (int i = 1; i < 7; i++)
        {
            sprite_boxs[i].SetData(i, counts + i, count);
        }
        // Each id in RevenueBoxList is used as a box key, so it must be 1 to 6; GetAward is called
        // on each listed box.
        for (var i = 0; i < GlobalData.CitySystemVo.RevenueBoxList.Count; i++)
        {
            sprite_boxs[GlobalData.CitySystemVo.RevenueBoxList[i]].GetAward();
        }
    }

    private void OnClickSlander(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Button_Click);

        // With no uses left, an error tooltip shows and nothing is sent.
        if (residuseTimes == 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage( LS.Str("file_cs_CityWarCastellan_6") );
            return;
        }
        // The red packet panel opens before the request is sent, and GC_CITY_PRAISE fills it
        // later; 0 as the second argument marks a slander.
        WindowStack.Instance.OpenWindow(WindowResId.CityWarRedPacketPanel,this);
        CitySystemDataModel.Instance.CG_CITY_PRAISE(GlobalData.CitySystemVo.CurrentCity, 0);
    }

    private void OnClickPraise(GameObject go)
    {
        AudioManager.Play(AudioEnum.Audio_Button_Click);
        if (residuseTimes == 0)
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage( LS.Str("file_cs_CityWarCastellan_6") );
            return;
        }
        WindowStack.Instance.OpenWindow(WindowResId.CityWarRedPacketPanel,this);
        // Takes the same path as OnClickSlander but sends 1 as the second argument.
        CitySystemDataModel.Instance.CG_CITY_PRAISE(GlobalData.CitySystemVo.CurrentCity, 1);
    }

    private void UpdateRevenueTime()
    {
        // While a request is pending the countdown stays frozen, so it does not keep falling below
        // zero.
        if (isRequestTime)
        {
            return;
        }
        revenueTime -= 1000;
        var timeString = Util.Instance.GetTime(revenueTime);

        label_revenueTime.text = Util.Instance.GetStringColor(timeString, ColorType.Red);

        UpdateBar(revenueTime);

        // Once the time drops below zero, it is clamped to 0 and shown as green 00:00:00. The next
        // revenue time is requested only once, because isRequestTime blocks further ticks until
        // GC_UPDATE_REVENUE_TIME clears it.
        if (revenueTime < 0)
        {
            revenueTime = 0;
            isRequestTime = true;
            label_revenueTime.text = Util.Instance.GetStringColor( "00:00:00" , ColorType.Green );
            
            Debug.LogError("   requesttime " + RequestTime + "    startup " + Time.realtimeSinceStartup);
            RequestTime = Time.realtimeSinceStartup;
            
            CitySystemDataModel.Instance.CG_UPDATE_REVENUE_TIME(GlobalData.CitySystemVo.CurrentCity);
        }
    }

    private void UpdateBar(int nextRevenueTime)
    {
        // The interval index is capped at the last table entry, so counts beyond the table reuse
        // that entry.
        var index = currentRevenueCount >= time_value.Count ? time_value.Count - 1 : currentRevenueCount;
        var reCount = currentRevenueCount % 6;

        float value1 = bar_value[reCount];

        float value2 = bar_value[(currentRevenueCount + 1) % 6];

        // Inside a group the bar moves from bar_value[n] to bar_value[n+1], where n is count % 6;
        // a completed group (count 6, 12 and so on) moves between entries 6 and 7 instead.
        if (currentRevenueCount > 0 && currentRevenueCount % 6 == 0)
        {
            value1 = bar_value[6];
            value2 = bar_value[7];
        }
        else
        {
            value2 = bar_value[reCount + 1];
        }

        // The elapsed share of the interval places the bar between the two marks. For example,
        // count 2 with a 600-second interval and 300000 ms left gives 0.25 + (1 - 300/600) * 0.15
        // = 0.325.
        boxs_bar.value = value1 + (1 - nextRevenueTime *0.001f / time_value[index]) * (value2 - value1);
    }

    private void UpdateProtectTime()
    {
        protectTime -= 1000;
        var timeString = Util.Instance.GetTime(protectTime);

        label_protectTime.text = Util.Instance.GetStringColor(timeString, ColorType.Red);

        // Unlike the revenue countdown, this one stops for good and requests nothing.
        if (protectTime < 0)
        {
            protectTime = 0;
            label_protectTime.text = Util.Instance.GetStringColor("00:00:00", ColorType.Green);
            if (IsInvoking("UpdateProtectTime"))
            {
                CancelInvoke("UpdateProtectTime");
            }
        }
    }

    private void UpdatePraise(int canPraise, int currPraise)
    {
        label_docount.text = string.Format(LS.Str("city_war_pjsycs") , canPraise);
        label_currentCount.text = string.Format(LS.Str("city_war_bcsycs") , currPraise);
        // Only the first argument sets the uses that the buttons check; the second one is only
        // displayed.
        residuseTimes = canPraise;
    }

    private void GC_UPDATE_REVENUE_TIME(C3036_GC_UPDATE_REVENUE_TIME data)
    {
        // Replies that arrive while the panel is hidden are ignored.
        if (base.transform.gameObject.activeInHierarchy == false)
        {
            return;
        }
        isCanRevenue = data.isCanRevenue == 1;

        // The count advances only when the local countdown has run out, so a reply that only
        // resyncs a running countdown leaves the boxes alone.
        if (revenueTime <= 0)
        {
            Debug.LogError(" current count ++ " + currentRevenueCount);
            currentRevenueCount++;
            UpdateBoxes(currentRevenueCount);
        }

        Debug.LogError("revenue time " + data.revenueTime);

        // With the new time stored before isRequestTime is cleared, the next tick counts down from
        // it.
        revenueTime = data.revenueTime * 1000;
        isRequestTime = false;
    }

    private void GC_CITY_REVENUE(C3036_GC_CITY_REVENUE data)
    {
        isCanRevenue = false;

        // The server's box index is used directly as a key into sprite_boxs.
        sprite_boxs[data.index].GetAward();
    }

    private void UpdateBanner()
    {
        var cityItemVo = GlobalData.CitySystemVo.CityDictionary[GlobalData.CitySystemVo.CurrentCity];
        var vo = GlobalData.CitySystemVo.GetBannerVo(cityItemVo.CityIconId);
        sprite_banner_banner.color = vo.BannerColor;
        // The banner shows only the first character of the displayed castellan name.
        label_bannerName.text = label_name.text[0].ToString();
    }

    private void GC_PUSH_PRAISE(C3036_GC_PUSH_PRAISE praise)
    {
        ListPraise listPraise = new ListPraise();

        listPraise.diamond = praise.diamond;
        listPraise.isPraise = praise.isPraise;
        listPraise.playerName = praise.playerName;
        listPraise.tili = praise.tili;
        listPraise.time = praise.time;

        // Relies on praiseList having been created by GC_GET_CITY_SHOW.
        praiseList.Add(listPraise);
    }

    private void GC_CITY_PRAISE(C3036_GC_CITY_PRAISE val)
    {
        label_reputation.text = val.praiseVal.ToString();

        bool notPraise = val.isPraise == 1;

        // OnClickPraise or OnClickSlander opened this panel before sending the request, so it is
        // fetched here rather than opened.
        CityWarRedPacketPanel panel = (CityWarRedPacketPanel)WindowStack.Instance.GetWindow(WindowResId.CityWarRedPacketPanel);

        panel.ShowPanel(val);

        // After one praise or slander, both buttons match the not-allowed state from
        // GC_GET_CITY_SHOW.
        btn_praise.isEnabled = false;
        btn_slander.isEnabled = false;
        btn_slander.normalSprite = btn_praise.normalSprite;

        // label_diamond must hold integer text here. The paid diamonds are taken off the pool, so
        // a pool of 500 with val.diamond 20 shows 480 on both labels.
        var count = int.Parse(label_diamond.text);
        count -= val.diamond;

        label_diamond.text = count.ToString();
        label_award.text = count.ToString();

        UpdatePraise(val.praiseCount, 0);
    }

    protected override void Dispose()
    {
        // Removes the six registrations made in Initialize, using the same keys and handlers.
        Messenger.RemoveListener<C3036_GC_CITY_PRAISE>(CityWarEvent.CG_CITY_PRAISE.ToString(), GC_CITY_PRAISE);
        Messenger.RemoveListener<C3036_GC_PUSH_PRAISE>(CityWarEvent.GC_PUSH_PRAISE.ToString(), GC_PUSH_PRAISE);
        Messenger.RemoveListener<C3036_GC_CITY_REVENUE>(CityWarEvent.GC_CITY_REVENUE.ToString(), GC_CITY_REVENUE);
        Messenger.RemoveListener(CityWarEvent.GC_CITY_ADD_DIAMOND.ToString(), GC_CITY_ADD_DIAMOND);
        Messenger.RemoveListener<C3036_GC_UPDATE_REVENUE_TIME>(CityWarEvent.GC_UPDATE_REVENUE_TIME.ToString(), GC_UPDATE_REVENUE_TIME);
        Messenger.RemoveListener<C3036_GC_GET_CITY_SHOW>(CityWarEvent.CG_GET_CITY_SHOW.ToString(), GC_GET_CITY_SHOW);
    }

    public void ShowBannerColor(Color color)
    {
        // Sets the banner colour directly, without the GetBannerVo lookup that UpdateBanner uses.
        sprite_banner_banner.color = color;
    }
}

/*
 * Shows the inside of one city: a background, castellan and market button positions taken from the
 * city layout table, the city's name and description in a sliding info window, and the castellan's
 * head icon. Initialize binds the widgets, sets the localized button labels, hides the info window
 * and hooks the four click handlers. ShowPanel must then be called with a city before the
 * castellan or market button is clicked, since both handlers read cityvo. isShowWindow and the two
 * position tweens are shared by OnClickCityInfo and ShowPanel, and both open or close the window
 * only through showWindows and hidWindows.
 */
using UnityEngine;
using Civil.Data;
using Civil.CommonItem;

public class CityInnerPanel : JallavanDialogBase
{
    /// <summary>
    /// 城邦背景
    /// </summary>
    UITexture texture_bg;
    /// <summary>
    /// 城邦名称
    /// </summary>
    UILabel label_title;
    /// <summary>
    /// 返回按钮
    /// </summary>
    UIButton button_back;
    /// <summary>
    /// 市场按钮
    /// </summary>
    UIButton button_market;
    /// <summary>
    /// 信息窗口动效
    /// </summary>
    TweenPosition window_tp;
    /// <summary>
    /// 信息描述
    /// </summary>
    UILabel label_info;
    /// <summary>
    /// 城主区域
    /// </summary>
    GameObject castrllan;
    /// <summary>
    /// 城主按钮
    /// </summary>
    UIButton button_castellan;
    /// <summary>
    /// 城主头像背景
    /// </summary>
    UISprite sprite_castellan_head;
    /// <summary>
    /// 城主头像
    /// </summary>
    UISprite sprite_castellanIcon;
    /// <summary>
    /// 城市信息按钮
    /// </summary>
    UIButton city_info_button;
    /// <summary>
    /// 城市信息按钮图标
    /// </summary>
    UISprite city_info_icon;
    /// <summary>
    /// 城市信息按钮动效
    /// </summary>
    TweenPosition city_info_button_tp;
    /// <summary>
    /// 城市按钮按钮旋转角度
    /// </summary>
    float city_info_button_anlg;
    /// <summary>
    /// 判断当前窗口是否显示
    /// </summary>
    bool isShowWindow;
    /// <summary>
    /// 城市数据
    /// </summary>
    private CitySystemItemVo cityvo;


    /// <summary>
    /// Looks up every widget by name, then records the info icon's resting z angle before calling
    /// hidWindows. The order matters because hidWindows rotates the icon to that recorded angle,
    /// and before the recording the field is still 0. Hiding at start plays both tweens in reverse,
    /// so the window and the button begin at their hidden end, which matches isShowWindow being
    /// false.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();
        //初始化
        texture_bg = Find("Texture") as UITexture;
        label_title = Find("LabelTitle") as UILabel;
        button_back = Find("BackBtn") as UIButton;
        button_market = Find("Button_Market") as UIButton;
        window_tp = Find("Sprite_Bg2") as TweenPosition;
        label_info = Find("Label_Info") as UILabel;
        castrllan = Find("Castellan") as GameObject;
        button_castellan = Find("Castellan_Button") as UIButton;
        sprite_castellan_head = Find("Head") as UISprite;
        sprite_castellanIcon = Find("Head_Icon") as UISprite;
        city_info_button = Find("City_Info_Button") as UIButton;
        city_info_icon = Find("City_Info_Button_Icon") as UISprite;
        // This tween is read from the info button's own object rather than found by name;
        // showWindows and hidWindows drive it together with the window tween, so the button moves
        // along with the window.
        city_info_button_tp = city_info_button.GetComponent<TweenPosition>();
        //设置文本
        (Find("Button_Market_Label") as UILabel).text = LS.Str("bagmapcity_innercity_market");
        (Find("Castellan_Button_Label") as UILabel).text = LS.Str("bagmapcity_innercity_palace");
        (Find("City_Info_Button_Label") as UILabel).text = LS.Str("citydiscovery_city_hint");
        //记录城市信息按钮角度
        city_info_button_anlg = city_info_icon.transform.localRotation.eulerAngles.z;
        //隐藏信息窗口
        hidWindows();
        //设置标点
        isShowWindow = false;
        //监听事件
        UIEventListener.Get(button_back.gameObject).onClick += OnClickBack;
        UIEventListener.Get(button_market.gameObject).onClick += OnClickMarket;
        UIEventListener.Get(button_castellan.gameObject).onClick += OnClickCastellan;
        UIEventListener.Get(city_info_button.gameObject).onClick += OnClickCityInfo;
    }
    /// <summary>
    /// 城主点击
    /// </summary>
    /// <param name="go"></param>
    private void OnClickCastellan(GameObject go)
    {
        // Only a held city opens the castellan window. cityvo is set by ShowPanel, so this handler
        // needs ShowPanel to have run first.
        if (cityvo.isHold)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            //打开城主界面
            GlobalData.CitySystemVo.CityWarCityId = cityvo.Id;
            // The city id is written into the shared CitySystemVo first, so the global already
            // holds this city when the castellan window opens with this panel as its parent.
            WindowStack.Instance.OpenWindow(WindowResId.CityWarCastellanPanel, this, false);
        }
        else
        {
            // An unheld city only plays the warning sound and shows a localized error tooltip, and
            // no window opens.
            AudioManager.Play(AudioEnum.Audio_Warn_Tips);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_CityInnerPanelControl_0"));
        }
    }
    /// <summary>
    /// 动效相关
    /// </summary>
    void showWindows()
    {
        //旋转图片
        city_info_icon.transform.localRotation = Quaternion.Euler(0, 0, city_info_button_anlg + 180);
        // Showing runs both tweens forward over 1 second, while hiding runs them back over 0.5
        // seconds. The duration is set on every call because both paths share the same two tween
        // components.
        window_tp.duration = 1;
        city_info_button_tp.duration = 1;
        window_tp.PlayForward();
        city_info_button_tp.PlayForward();
    }
    /// <summary>
    /// Turns the icon back to its recorded angle and rewinds both tweens. Initialize and ShowPanel
    /// also call it, and it reads no city data, so it works before any city is shown.
    /// </summary>
    void hidWindows()
    {
        //旋转图片
        city_info_icon.transform.localRotation = Quaternion.Euler(0, 0, city_info_button_anlg);
        window_tp.duration = 0.5f;
        city_info_button_tp.duration = 0.5f;
        window_tp.PlayReverse();
        city_info_button_tp.PlayReverse();
    }
    /// <summary>
    /// 城市信息按钮点击
    /// </summary>
    /// <param name="go"></param>
    void OnClickCityInfo(GameObject go)
    {
        // The flag is flipped first, so it names the state being entered: going from false to true
        // opens the window, and going from true to false closes it.
        isShowWindow = !isShowWindow;
        //判断是否显示窗口
        if (isShowWindow)
        {
            showWindows();
        }
        else
        {
            hidWindows();
        }
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
    }
    /// <summary>
    /// 点击市场按钮
    /// </summary>
    private void OnClickMarket(GameObject go)
    {
        // Two checks run in order. First the city-discovery function must be unlocked. Then the
        // player's level must reach the city's enter_level: level 19 against an enter_level of 20
        // stops at the second check. Each failure plays a sound, shows a tooltip and returns
        // before any request is sent or window is opened.
        if (!GlobalData.FunctionOpenVO.GetState(EFunctions.CityDiscovery))
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(EFunctions.CityDiscovery));
            return;
        }

        if (GlobalData.PlayerVo.Level < cityvo.BaseData.enter_level)
        {
            AudioManager.Play(AudioEnum.Audio_Warn_Tips);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_CityInnerPanelControl_1"));
            return;
        }

        // The explore-info request for this city goes out before the discovery window opens. The
        // new window then gets the same city id through SetCityId.
        CitySystemDataModel.Instance.CG_GET_EXPLORE_INFO(cityvo.Id);
        AudioManager.Play(AudioEnum.Audio_Popup_Window);
        CityDiscoveryPanel panel = WindowStack.Instance.OpenWindow(WindowResId.CityDiscoveryPanel, this, false) as CityDiscoveryPanel;
        panel.SetCityId(cityvo.Id);
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    private void OnClickBack(GameObject go)
    {
        Close();
    }
    /// <summary>
    /// 显示页面
    /// </summary>
    /// <param name="city"></param>
    public void ShowPanel(CitySystemItemVo city)
    {
        // The background and button layout are rebuilt only when a different city object is passed
        // in. This is a reference comparison, so passing the same object again keeps the current
        // texture and positions.
        if (cityvo != city)
        {
            string bgName = city.BaseData.city_background;
            TextureProxy tProxy = TextureProxy.GetProxy(texture_bg);
            tProxy.SetTextureName("Texture/fifthTexture/" + bgName);
            // Scans the city_build_postion table for the first row whose city_background equals
            // this city's background name, and stops there. With no match, the castellan area and
            // market button keep their previous positions.
            var ths = DATA.GetItemsByFilename("city_build_postion") as System.Collections.Generic.Dictionary<int, object>;
            var eer_city = ths.GetEnumerator();
            while (eer_city.MoveNext())
            {
                var item_city = eer_city.Current;
                City_build_postionData data = (City_build_postionData)item_city.Value;
                if (bgName.Equals(data.city_background))
                {
                    // Positions are stored as "x,y" text, so "120,-40" places the area at (120,
                    // -40, 0). Text with fewer than two parts leaves the position as it was, and
                    // any parts after the second are ignored.
                    var castellan_pos = data.castellan.Split(new char[] { ',' });
                    if (castellan_pos.Length >= 2)
                    {
                        castrllan.transform.localPosition = new Vector3(float.Parse(castellan_pos[0]), float.Parse(castellan_pos[1]), 0);
                    }
                    var market_pos = data.market.Split(new char[] { ',' });
                    if (market_pos.Length >= 2)
                    {
                        button_market.transform.localPosition = new Vector3(float.Parse(market_pos[0]), float.Parse(market_pos[1]), 0);
                    }
                    break;
                }
            }
        }

        // cityvo is replaced only after the comparison above, because that comparison needs the
        // previous city.
        cityvo = city;
        // A window left open for the previous city is closed and the flag is reset, so each newly
        // shown city starts with the info window hidden.
        if (isShowWindow)
        {
            hidWindows();
            isShowWindow = false;
        }
        //存储城市信息
        label_title.text = city.BaseData.name;
        // The two leading spaces indent the first line of the description.
        label_info.text = "  " + city.BaseData.info;
        if (city.isHold)
        {
            // The castellan's icon number becomes the sprite name. A resulting name of "0" hides
            // the head group, so a held city can still show no head.
            sprite_castellanIcon.spriteName = city.CastellanIcon.ToString();
            sprite_castellan_head.MakePixelPerfect();
            NGUITools.SetActive(sprite_castellan_head.gameObject, !sprite_castellanIcon.spriteName.Equals("0"));
        }
        else
        {
            // An unheld city always has its head group hidden.
            NGUITools.SetActive(sprite_castellan_head.gameObject, false);
        }
    }
    protected override void Dispose()
    {
    }
}

/*
 * Shows the banner colour picker for the current city and enforces a cooldown between colour
 * changes. SetChangeBannerTime loads the cooldown and builds the view. ShowBannerColorSelectView
 * creates one swatch per configured banner the first time it runs and highlights the city's
 * current one. Clicking a swatch only previews its colour; Commit sends the chosen id, and the
 * GC_SET_CITY_ICON reply restarts the cooldown, passes the colour to the parent panel and closes.
 * UpdateBannerTime, run once a second through InvokeRepeating, counts the cooldown down and
 * re-enables Commit at zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class CityWarBannerColorPanel : JallavanDialogBase
{
    private GameObject trans_bannerColor;
    private UISprite sprite_bannerColor;
    private UILabel label_bannerColorName;
    private GameObject btn_bannerClose;
    private UIButton btn_bannerSelect;
    private UIGrid grid_bannerColor;
    private UILabel label_bannerChangeTime;

    private Dictionary<int, BannerColor> list_bannerColor = new Dictionary<int, BannerColor>();
    /// <summary>
    /// Id of the highlighted swatch; 0 means nothing has been highlighted yet, which is how
    /// ShowBannerColorSelectView knows there is nothing to deselect.
    /// </summary>
    private int currBannerColoerId = 0;
    /// <summary>
    /// Remaining cooldown in milliseconds; Commit is enabled and swatch clicks are accepted only
    /// while it is 0 or less.
    /// </summary>
    private int changeBannerTime = 0;

    protected override void Initialize()
    {
        base.Initialize();
        trans_bannerColor = (GameObject)this.Find("Sprite_BannerColor");
        sprite_bannerColor = (UISprite)this.Find("Sprite_Banner");
        label_bannerColorName = (UILabel)this.Find("Label_BannerName");
        btn_bannerClose = (GameObject)this.Find("Button_Back");
        btn_bannerSelect = (UIButton)this.Find("Button_Commit");
        grid_bannerColor = (UIGrid)this.Find("Grid_Color");
        label_bannerChangeTime = (UILabel)this.Find("Label_ChangeTime");

        ((UILabel)this.Find("Button_Commit_Label")).text = LS.Str("button_qr");
        ((UILabel)this.Find("Label_Title")).text = LS.Str("castellan_color_title");

        UIEventListener.Get(btn_bannerClose).onClick += OnClickBannerClose;
        UIEventListener.Get(btn_bannerSelect.gameObject).onClick += OnClickBannerSelect;

        // Listens for the server's reply to the set-icon request; Dispose removes this listener
        // again.
        Messenger.AddListener<C3036_GC_SET_CITY_ICON>(CityWarEvent.GC_SET_CITY_ICON.ToString(), GC_SET_CITY_ICON);
    }

    private void ShowBannerColorSelectView()
    {
        btn_bannerSelect.isEnabled = changeBannerTime <= 0;
        int idx = 0;
        // Swatches are built only once; later calls reuse them and just move the highlight.
        if (list_bannerColor.Count == 0)
        {
            Dictionary<int, CitySystemBannerVo> dict = GlobalData.CitySystemVo.GetDictBannerVos();
            var e = dict.GetEnumerator();
            while (e.MoveNext())
            {
                CitySystemBannerVo vo = e.Current.Value;
                // Clones the template swatch under the grid, one for each banner entry, named by
                // the banner id.
                GameObject colorGo = NGUITools.AddChild(grid_bannerColor.gameObject, trans_bannerColor.gameObject);
                NGUITools.SetActive(colorGo, true);
                colorGo.name = vo.Id.ToString();
                BannerColor bannerColor = new BannerColor(colorGo.transform, OnSelectBannerColor);
                bannerColor.UpdateInfo(vo);
                list_bannerColor.Add(vo.Id, bannerColor);
                idx++;
            }
            grid_bannerColor.Reposition();
        }
        if (currBannerColoerId != 0)
        {
            list_bannerColor[currBannerColoerId].OnSelect(false);
        }
        CitySystemItemVo currVo = GlobalData.CitySystemVo.CityDictionary[GlobalData.CitySystemVo.CurrentCity];
        currBannerColoerId = currVo.CityIconId;
        // The dictionary indexer throws if the city's icon id has no swatch, so every city icon
        // must appear in the banner table.
        list_bannerColor[currBannerColoerId].OnSelect(true);
        string oldCastellan = currVo.CastellanName[0].ToString();
        UpdateBannerColor(GlobalData.CitySystemVo.GetBannerVo(currVo.CityIconId).BannerColor, oldCastellan);
        // A zero delay runs the first tick at once, so the shown time starts one second below the
        // stored value.
        InvokeRepeating("UpdateBannerTime", 0f, 1f);
    }

    private void UpdateBannerColor(Color mColor, string mName)
    {
        sprite_bannerColor.color = mColor;
        if (!string.IsNullOrEmpty(mName))
        {
            label_bannerColorName.text = mName;
        }
    }

    private void OnSelectBannerColor(int id)
    {
        if(changeBannerTime > 0)
        {
            return;
        }
        list_bannerColor[currBannerColoerId].OnSelect(false);
        currBannerColoerId = id;
        list_bannerColor[currBannerColoerId].OnSelect(true);
        // An empty name keeps the label's current text, so only the colour preview changes.
        UpdateBannerColor(GlobalData.CitySystemVo.GetBannerVo(currBannerColoerId).BannerColor, string.Empty);
    }

    private void GC_SET_CITY_ICON(C3036_GC_SET_CITY_ICON data)
    {
        // The reply carries seconds, while the countdown works in milliseconds.
        changeBannerTime = data.time * 1000;
        btn_bannerSelect.isEnabled = false;
        InvokeRepeating("UpdateBannerTime", 0f, 1f);

        sprite_bannerColor.color = GlobalData.CitySystemVo.GetBannerVo(data.iconId).BannerColor;
        ((CityWarCastellanPanel)ParentWindow).ShowBannerColor(sprite_bannerColor.color);
        Close();
    }

    private void UpdateBannerTime()
    {
        // Example: a cooldown of 3 s is 3000 ms; the ticks show 2000 and then 1000, and the next
        // one reaches 0, which turns the label green, enables Commit and stops the repeat.
        changeBannerTime -= 1000;
        string timeStr = Util.Instance.GetTime(changeBannerTime);
        label_bannerChangeTime.text = Util.Instance.GetStringColor(timeStr, ColorType.Red);
        if(changeBannerTime > 0)
        {
            return;
        }
        changeBannerTime = 0;
        label_bannerChangeTime.text = Util.Instance.GetStringColor("00:00:00", ColorType.Green);
        btn_bannerSelect.isEnabled = true;
        if(IsInvoking("UpdateBannerTime"))
        {
            CancelInvoke("UpdateBannerTime");
        }
    }

    private void OnClickBannerSelect(GameObject go)
    {
        // Only sends the request; the view changes when the GC_SET_CITY_ICON reply arrives.
        CitySystemDataModel.Instance.CG_SET_CITY_ICON(currBannerColoerId);
    }

    private void OnClickBannerClose(GameObject go)
    {
        Close();
    }

    protected override void Dispose()
    {
        Messenger.RemoveListener<C3036_GC_SET_CITY_ICON>(CityWarEvent.GC_SET_CITY_ICON.ToString(), GC_SET_CITY_ICON);
        if(IsInvoking("UpdateBannerTime"))
        {
            CancelInvoke("UpdateBannerTime");
        }
    }

    internal void SetChangeBannerTime(int changeTime)
    {
        // SetIconCDTime is in seconds and is turned into milliseconds. It has to be set before
        // ShowBannerColorSelectView, which reads it to enable or disable Commit.
        changeBannerTime = GlobalData.CitySystemVo.SetIconCDTime * 1000;
        ShowBannerColorSelectView();
    }
}

using UnityEngine;

/// <summary>
/// The gang window: the gang's icon, name, level, members and notice, and the ways to its hall, mercenaries, members,
/// shop and war (the war's state answer picks the sign-up or the war map). Other screens ask it to open straight on
/// the member list or the gang shop.
/// </summary>
public class GangPanel : JallavanDialogBase
{
    private UISprite gangIcon;
    private UILabel gangName;
    private UILabel gangLevel;
    private UILabel countLabel;
    private UILabel noticeLabel;

    protected override void Initialize()
    {
        base.Initialize();
        gangIcon = Find("SpriteIcon") as UISprite;
        gangName = Find("LabelName") as UILabel;
        gangLevel = Find("LabelLevel") as UILabel;
        countLabel = Find("LabelCount") as UILabel;
        noticeLabel = Find("LabelNotice") as UILabel;
        OnClick("Button_Back", go => Close());
        OnClick("Button_Hall", go => WindowStack.Instance.OpenWindow(WindowResId.GangHallPanel, this, false));
        OnClick("Button_Mercenary", go => WindowStack.Instance.OpenWindow(WindowResId.GangMercenaryPanel, this, false));
        OnClick("Button_Member", go => SetRequestOpenMember());
        OnClick("Button_Shop", go => SetRequestOpenShop());
        OnClick("Button_War", go => GangModel.Instance.CG_GET_GANG_WAR_STATE());
        Messenger.AddListener(GangEvent.gang_event_get_gang_info.ToString(), ShowGang);
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(GangEvent.gang_event_get_gang_info.ToString(), ShowGang);
    }

    protected override void Show()
    {
        base.Show();
        ShowGang();
    }

    private void OnClick(string button, UIEventListener.VoidDelegate action)
    {
        UIEventListener.Get(FindTransform(transform, button).gameObject).onClick = action;
    }

    private void ShowGang()
    {
        GangMyVo info = GlobalData.GangDataMng.GetGangInfo();
        gangIcon.spriteName = "gonghui-" + info.IconId;
        gangName.text = info.Name;
        gangLevel.text = info.Level + LS.Str("tongyidengjixianshi_1");
        countLabel.text = info.CurrentNum + "/" + info.MaxNum;
        noticeLabel.text = info.Notice;
    }

    public void SetRequestOpenMember()
    {
        WindowStack.Instance.OpenWindow(WindowResId.GangMemberPanel, this, false);
    }

    public void SetRequestOpenShop()
    {
        WindowStack.Instance.OpenWindow(WindowResId.GangShopPanel, this, false);
    }
}

/// <summary>
/// The gang window; other screens ask it to open straight on the member list or the gang shop.
/// </summary>
public class GangPanel : JallavanDialogBase
{
    public void SetRequestOpenMember()
    {
        WindowStack.Instance.OpenWindow(WindowResId.GangMemberPanel, this, false);
    }

    public void SetRequestOpenShop()
    {
        WindowStack.Instance.OpenWindow(WindowResId.GangShopPanel, this, false);
    }
}

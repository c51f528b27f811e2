using System.Reflection;
using UnityEngine;

/// <summary>
/// The main screen's buttons: a child named after a window (a field of <see cref="WindowResId"/>)
/// opens that window when clicked; the modules that <see cref="Util.JumpToModule"/> knows open through it, so
/// their unlock checks hold.
/// </summary>
public class MainUIButton : WindowControl
{
    private static readonly WindowRes[] jumpModules =
    {
        WindowResId.CardBagPanel, WindowResId.CardPanel, WindowResId.FriendPanel, WindowResId.CruciataPanel,
        WindowResId.StrategosPanel, WindowResId.GoldenTouchPanel, WindowResId.ConquestPanel, WindowResId.VipShopPanel,
        WindowResId.GangPanel, WindowResId.RankPanel, WindowResId.AchievementPanel, WindowResId.StorePanel,
        WindowResId.BigSailPanel, WindowResId.StoneMatrixPanel, WindowResId.ShopPanel,
    };

    public override void Initialize()
    {
        base.Initialize();
        foreach (FieldInfo field in typeof(WindowResId).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            Transform button = FindTransform(transform, field.Name);
            WindowRes res = field.GetValue(null) as WindowRes;
            if (button == null || res == null)
                continue;
            bool jump = System.Array.IndexOf(jumpModules, res) >= 0;
            UIEventListener.Get(button.gameObject).onClick = go =>
            {
                AudioManager.Play(AudioEnum.Audio_First_Window);
                if (jump)
                    Util.Instance.JumpToModule(res.Id);
                else
                    WindowStack.Instance.OpenWindow(res);
            };
        }
    }
}

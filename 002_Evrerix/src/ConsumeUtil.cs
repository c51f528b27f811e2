/*
 * Checks the player's diamonds against a cost. When short, it plays a tip sound and shows a
 * two-button dialog whose confirm opens the shop, unless recharge is switched off.
 */
using UnityEngine;

public class ConsumeUtil
{
    /// <summary>
    /// 检查钻石是否足够,不足则买钻石
    /// </summary>
    public static bool checkDiamondAndTipRecharge(int diamond)
    {
        if (GlobalData.PlayerVo.diamond >= diamond)
        {
            return true;
        }
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("strength_buy_not_diamond"),()=>{
            if (!GameCommonValue.OpenRecharge)
            {
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                return;
            }

            AudioManager.Play(AudioEnum.Audio_First_Window);
            WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);
        });
        // False is returned at once, whatever the player later picks in the dialog.
        return false;
    }
}

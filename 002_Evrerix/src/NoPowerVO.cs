using Civil.Data;
/// <summary>
/// One way out when the player lacks energy (Up 1: buy orders, gang, near city, order items) or
/// level (Up 2: missions, sweep); lit when the player can take it now.
/// </summary>
public class NoPowerVO
{
    public const int FirstOrderItem = 100015;
    public const int OrderItemCount = 3;
    public int type;
    public int Up;
    public bool isLight;

    public bool GetPowerLight(int powerType)
    {
        switch (powerType)
        {
            case 1:
                return GlobalData.PlayerVo.RemainingPurchaseFatigueTime > 0;
            case 2:
                return GlobalData.FunctionOpenVO.GetState(EFunctions.GANG);
            case 4:
                for (int i = 0; i < OrderItemCount; i++)
                {
                    if (GlobalData.ItemDataMng.GetItemNumByModelId(FirstOrderItem + i) > 0)
                        return true;
                }
                return false;
            default:
                return true;
        }
    }

    public bool GetLevelLight(int levelType)
    {
        return levelType != 2 || GlobalData.FunctionOpenVO.GetState(EFunctions.EFunctionCitySweepButton);
    }
}

/*
 * Lets the castellan raise the city's diamond pool in growing steps and submit the new total.
 * ShowDiamondLabel seeds the input with the current pool, and each Add click raises it by 10, then
 * 20, then 30. Commit sends the input value to the server; the castellan panel then reads it back
 * through GetInputDiamond and closes this panel. OnEnable clears the step counters each time the
 * panel opens.
 */
using UnityEngine;

public class CityWarDiamondPanel : JallavanDialogBase
{
    private UIButton btn_commitDiamond;
    private UIInput input_diamond;
    private UIButton btn_diamondAdd;
    private UILabel inputDiamondLabel;

    private int currentAddDiamondTime = 0;
    private int moneyNum = 0;

    protected override void OnEnable()
    {
        base.OnEnable();

        moneyNum = 0;
        currentAddDiamondTime = 0;
    }

    protected override void Initialize()
    {
        base.Initialize();

        allowMaskClick = true;
        btn_commitDiamond = Find("Button_Commit") as UIButton;
        input_diamond = Find("Input_Diamond") as UIInput;
        inputDiamondLabel = Find("Input_Diamond_Label") as UILabel;
        btn_diamondAdd = Find("Button_Add") as UIButton;
        
        (Find("Label_Tip1") as UILabel).text = LS.Str("city_war_czac");
        (Find("Label_Tip0") as UILabel).text = LS.Str("city_war_czac_info");
        (Find("Button_Commit_Label") as UILabel).text = LS.Str("button_qr");
        
        UIEventListener.Get(btn_commitDiamond.gameObject).onClick += OnClickCommitDiamond;
        UIEventListener.Get(btn_diamondAdd.gameObject).onClick += OnClickAdiamondBnt;
    }

    private void OnClickCommitDiamond(GameObject go)
    {
        //如果没有额外追加钻石
        if (currentAddDiamondTime == 0)
        {
            Close();
            return;
        }

        //发送钻石协议，累计追加钻石
        int diamond = 0;
        // The full input value is sent, not just the added amount. Text that is not an integer
        // shows an error and keeps the panel open.
        var result = int.TryParse(input_diamond.value, out diamond);
        if (result)
        {
            CitySystemDataModel.Instance.CG_CITY_ADD_DIAMOND(GlobalData.CitySystemVo.CurrentCity, diamond);
        }
        else
        {
            ApplicationGlobal.tooltip.TooltipErrorMessage( LS.Str("file_cs_CityWarCastellan_3") );
            return;
        }
    }

    private void OnClickAdiamondBnt(GameObject go)
    {
        int origin = int.Parse(input_diamond.value);
        // Step n adds 10*n, so from 100 the clicks give 110, 130 and 160. The input must hold
        // integer text, and a click is refused once moneyNum reaches the player's diamonds or the
        // new value would pass 1000.
        var currentNum = origin + (currentAddDiamondTime + 1) * 10;
        
        moneyNum += currentNum - origin;

        if (moneyNum >= GlobalData.PlayerVo.diamond || currentNum > 1000)
        {
            return;
        }

        currentAddDiamondTime++;

        origin += 10 * currentAddDiamondTime;
        input_diamond.value = origin.ToString();
    }

    protected override void Dispose()
    {
    }

    public void ShowDiamondLabel(string diamond)
    {
        input_diamond.value = diamond;
    }

    public string GetInputDiamond()
    {
        return input_diamond.value;
    }
}

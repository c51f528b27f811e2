/*
 * Drives one pyramid slot on the map. UpdateData stores the slot's model id and state from a
 * PyramidVO and tints the background, and a click on the slot branches on that state. State 0
 * shows a not-open tooltip. State 1 either opens the battle lineup window, when current power
 * covers the map's Rations, or offers to buy power for diamonds. Any other state shows the
 * pyramid_had_hold tooltip. Entering a fight leaves FightCallFun in GlobalData.StartFightFun,
 * where it later sends the dungeon request for the stored model id.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.win;

public class PyramidItem:MonoBehaviour
{
	private byte state;
    private int curModelId;
	
	private UILabel lblName;
	private UISprite spriteBg;
    private PyramidVO pyramidVo;
	
	private void Awake()
	{
		lblName = transform.Find("Label_Name").GetComponent<UILabel>();
		spriteBg = transform.Find("Sprite_Bg").GetComponent<UISprite>();
		
		UIEventListener.Get(this.gameObject).onClick += OnClickPyramid;
	}
	
	/// <summary>
	/// The name label is set from index (1 to 3) before the null check, so it changes even when
	/// data is null; other indexes leave the label as it was.
	/// </summary>
	public void UpdateData(PyramidVO data,int index)
	{
		switch (index)
		{
		case 1:
			lblName.text = LS.Str("pyramid_name1");
			break;
		case 2:
			lblName.text = LS.Str("pyramid_name2");
			break;
		case 3:
			lblName.text = LS.Str("pyramid_name3");
			break;
		}
		
		// With null data the previous model id and state stay in place, and clicks still act on
		// them.
		if (null==data) return;
        pyramidVo = data;
        curModelId = pyramidVo.modelId;
	    state = pyramidVo.state;
		
        if (0 == state)
        {
            spriteBg.color = Color.black;
        }
        else 
        {
            spriteBg.color = Color.white;
        }
	}
	
	private void OnClickPyramid(GameObject go)
	{

	    if (0 == state)
	    {
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("pyramid_not_open"));
	        return;
	    }
		else if (1==state)
		{
			Dictionary<int, PyramidMapVo> mapDic = GlobalData.PyramidDataManager.PyramidMapDic;
			// A model id missing from PyramidMapDic makes the click do nothing.
			if (!mapDic.ContainsKey(curModelId)) return;
			PyramidMapVo mapVo = mapDic[curModelId];
			int expend = mapVo.Rations;
			int currStr = GlobalData.PlayerVo.CurrPower;
			if (currStr>=expend)
			{
				OnEnterFight();
			}
			else
			{
				int totalTime = GlobalData.PlayerVo.TotalPurchaseFatigueTime;
				int remainTime = GlobalData.PlayerVo.RemainingPurchaseFatigueTime;
                // curBuyTime is the 1-based number of this purchase. For example, the 1st costs
                // floor(1/3+1)*60 = 60 and the 3rd costs floor(2)*60 = 120. From the 24th on,
                // floor(9)*60 = 540 is capped to 500.
                int curBuyTime = totalTime-remainTime + 1;
                int needDiamond = Mathf.FloorToInt(curBuyTime / 3f + 1f) * 60;
                int cost = Mathf.Min(needDiamond, 500);
				ApplicationGlobal.alert.Alert.ShowTwoButtonWin(string.Format(LS.Str("pyramid_buy_strength"),cost),
					delegate
					{
						// Diamonds are checked only once the player confirms. If the player is
						// short, a second dialog leads to the shop, or to a tooltip when recharge
						// is off.
						if (GlobalData.PlayerVo.diamond<cost)
						{
                            AudioManager.Play(AudioEnum.Audio_Tips_Window);
							ApplicationGlobal.alert.Alert.ShowTwoButtonWin(LS.Str("pyramid_not_diamond"),
								delegate{
                                    if (!GameCommonValue.OpenRecharge)
                                    {
                                        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("vip_recharge_function_not_open"));
                                    }
                                    else
                                    {
                                        AudioManager.Play(AudioEnum.Audio_First_Window);
                                        WindowStack.Instance.OpenWindow(WindowResId.ShopPanel);
                                    }
								});
						}
						else
						{
							PlayerModel.Instance.CG_BUY_RATIONS();
						}
					});
			}

            
		}
		else
		{
		    ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("pyramid_had_hold"));
		}
	}
	
	private void OnEnterFight()
	{
        // The callback and battle type are set before the lineup window opens, so both are in
        // place when that window runs.
        GlobalData.StartFightFun = FightCallFun;
        GameCommonValue.Battle = BattleType.Pyramid;
        WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel);	
	}
    /// <summary>
    /// Reads curModelId when the callback runs, not when OnEnterFight ran, so a later UpdateData on
    /// this slot changes which dungeon is requested.
    /// </summary>
    private void FightCallFun()
    {
        PyramidMapModel.Instance.CG_PYRAMID_DUN(curModelId);
        ApplicationGlobal.gameController.LastSceneWindow = WindowResId.PyramidMapPanel;
    }
}

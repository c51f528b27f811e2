/*
 * Drives a sweep popup for one fort. Awake finds the child widgets and wires the three buttons.
 * Show fills in the name, cost and reward icon from a FortData. The sweep buttons ask the model to
 * sweep once or ten times, but Show must run first, since both read the fort it stores. Each sweep
 * passes through checkPower, which either allows it or opens a purchase prompt instead.
 */
using UnityEngine;
using LanguageMgr;

public class CruciataSweepView : MonoBehaviour 
{
	// variables
	UILabel labelTitle;
	UILabel labelConst;
	UIButton button_one;
	UIButton button_ten;
	UIButton button_close;
	Transform award_container;

	FortData fort;
	GameObject go;

	public CruciataSweepView()
	{
	}
	/// <summary>
	/// Indexed by the reward list count, so that count must be 0 to 4; with 2 rewards the icon sits
	/// at x = -57.
	/// </summary>
	float[] posReward2 = new float[]{0,6,-57,-121,-185};//反向数组，从右往左
	void Awake()
	{
		// 初始化控件
		button_close = transform.FindChild("Button_Close").GetComponent<UIButton>();
		button_one = transform.FindChild("Button_One").GetComponent<UIButton>();
		button_ten = transform.FindChild("Button_Ten").GetComponent<UIButton>();
		labelTitle = transform.FindChild("Label_Name").GetComponent<UILabel>();
		labelConst = transform.FindChild("Sprite_Cost/Label_Cost").GetComponent<UILabel>();
		award_container = transform.FindChild("Award_Container");

		// 注册事件
		EventDelegate.Add (button_close.onClick, OnClose);
		EventDelegate.Add (button_one.onClick, OnSweepOne);
		EventDelegate.Add (button_ten.onClick, OnSweepTen);
	}

	void OnClose()
	{
		gameObject.SetActive (false);
	}

	void OnSweepOne()
	{
		if (checkPower (fort.cost)) {
			AudioManager.Play(AudioEnum.Audio_Tips_Window);
			CruciataModel.Instance.CG_SWEEP (fort.id, 1);
		}
	}

	void OnSweepTen()
	{
		if (checkPower (fort.cost * 10)) {
			AudioManager.Play(AudioEnum.Audio_Tips_Window);
			CruciataModel.Instance.CG_SWEEP (fort.id, 10);
		}
	}

	public void Show(FortData data)
	{
		fort = data;
		labelTitle.text = data.name;
		labelConst.text = LS.Str("file_cs_CruciataSweepView_0") + fort.cost;
		// Drops the icon built by the previous Show so only one reward object stays under the
		// container.
		if (go != null)
			DestroyImmediate (go);

		OutputDataVO outputVo = GlobalData.OutputDataMng.GetNewOutPut (fort.output.ToString());
		go = OutputManager.Instance.CreatInstancesByOutputId (fort.output.ToString (), true, 120, 120, 0);

		go.transform.parent = award_container;
		go.transform.localScale = new Vector3 (1, 1, 1);
		go.transform.localPosition = new Vector3 (posReward2[outputVo.NewOwnLists.Count],-9,0);
	}

	// private func
	private bool checkPower(int num)
	{
		bool result = false;
		// Positive means power is short: the sweep is refused and a buy prompt opens, and false is
		// returned even if the purchase then goes ahead.
		int poererNeed = num - GlobalData.PlayerVo.CurrPower;
		if (poererNeed > 0) {
			AudioManager.Play (AudioEnum.Audio_Tips_Window);
			int totalPurchaseFatigueTime = GlobalData.PlayerVo.TotalPurchaseFatigueTime;
			int remainingPurchaseFatigueTime = GlobalData.PlayerVo.RemainingPurchaseFatigueTime;
			int buyTimes = totalPurchaseFatigueTime - remainingPurchaseFatigueTime + 1;
			// Price rises by 60 every three purchases, capped at 500: with 10 total and 6
			// remaining, buyTimes is 5, floor(2.67) is 2, so 120.
			int need = Mathf.Min(Mathf.FloorToInt (buyTimes / 3f + 1) * 60,500);
			ApplicationGlobal.alert.Alert.ShowTwoButtonWin (string.Format(LS.Str("file_cs_CruciataSweepView_1"),need), () =>{
				if(GlobalData.PlayerVo.diamond < need)
				{
					AudioManager.Play(AudioEnum.Audio_Tips_Window);
					AudioManager.Play(AudioEnum.Audio_Tips_Window);	
					ApplicationGlobal.alert.Alert.ShowTwoButtonWin (LS.Str("file_cs_CruciataSweepView_2"), () =>{ 
						AudioManager.Play(AudioEnum.Audio_First_Window);
						Messenger.Broadcast(ResourceTipEvent.ShowDiamondTip.ToString());
					});
				}
				else
				{
					PlayerModel.Instance.CG_BUY_RATIONS ();
				}
			});
		} else {
			result = true;
		}
		
		return result;
	}
}

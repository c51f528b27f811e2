/*
 * Drives the siege dialog for one city. `OnEnable` requests the defending strategos for
 * `CityWarCityId`, and the reply reaches `Show` through the `SHOW_CITY_SIEGE_WINDOW` message.
 * `Show` fills in the defender, the 12 defence card slots, the reward row and the attack cost, and
 * starts a countdown of the protection time that ticks once a second. The fight button opens the
 * lineup panel only when defending strategos exist and enough attack items are held. Otherwise it
 * offers to buy the missing items or shows an error. A `FIGHT_CONSUME_BUY` reply recomputes the
 * cost, and both message listeners added in `Initialize` are removed in `Dispose`.
 */
using System;
using System.Collections.Generic;
using Civil.Data;
using Civil.Data.Card;
using Civil.Data.City;
using Civil.Data.General;
using Config;
using UnityEngine;

public class CityWarSiegePanel : JallavanDialogBase
{
	private GameObject btn_close;

	private UIGrid grid_salaryParent;

	private Transform trans_salaryParent;

	private Transform trans_salaryItem;

	private UILabel label_power;

	private UISprite sprite_generalIcon;

	private UILabel label_generalName;

	private Transform trans_defendCard;

	private Transform trans_defendCardParent;

	private UIGrid trid_defendCardParent;

	private GameObject btn_fight;

	private UISprite sprite_countryIcon;

	private UILabel label_countryName;

	private UILabel label_protectTime;

	private UILabel label_cityName;

	private UIPanel panel_cardPreview;

	private UILabel label_cost;

	private CommonData priceData;

	/// <summary>
	/// Bundle size for buying attack items, parsed from row 2 of the "common" table. `int.Parse`
	/// throws if that value is not an integer.
	/// </summary>
	private int price;

	private List<DefendCard> list_defendcard = new List<DefendCard>();

	private List<Salary> list_salary = new List<Salary>();

	/// <summary>
	/// The attack's required item and amount, set by `GC_FIGHT_CONSUME_BUY`. `OnClickFight` reads
	/// it, so `Show` must have run first.
	/// </summary>
	private ConsumeItemStruct itemvo;

	private int currentCityId;

	private byte currentRevenueCount;

	/// <summary>
	/// Strategos ids from the last `Show`. They are handed to the lineup panel, and an empty list
	/// blocks the fight.
	/// </summary>
	private List<int> list_strategos = new List<int>();

	/// <summary>
	/// Remaining protection time in milliseconds.
	/// </summary>
	private int protectTime;

	private CardPrefabInfoManager cardInfoManager;

	protected override void OnEnable()
	{
		base.OnEnable();
		int cityWarCityId = GlobalData.CitySystemVo.CityWarCityId;
		CitySystemDataModel.Instance.CG_GET_HOLD_STRATEGOS(cityWarCityId);
	}

	protected override void Initialize()
	{
		base.Initialize();
		btn_close = (Find("Button_Back") as GameObject);
		grid_salaryParent = (Find("SalaryGrid") as UIGrid);
		trans_salaryParent = grid_salaryParent.transform;
		trans_salaryItem = (Find("SalaryItem") as GameObject).transform;
		label_power = (Find("Label_Power") as UILabel);
		sprite_generalIcon = (Find("Sprite_Icon") as UISprite);
		label_generalName = (Find("Sprite_Icon_Label_Name") as UILabel);
		trans_defendCard = (Find("CardItem") as GameObject).transform;
		trans_defendCardParent = (Find("Cards") as GameObject).transform;
		trid_defendCardParent = trans_defendCardParent.GetComponent<UIGrid>();
		btn_fight = (Find("Button_Fight") as GameObject);
		sprite_countryIcon = (Find("Sprite_CountryIcon") as UISprite);
		label_countryName = (Find("Label_Name") as UILabel);
		label_protectTime = (Find("Sprite_Frame2_Left_Label_ProtectTime") as UILabel);
		label_cityName = (Find("Label_Title") as UILabel);
		panel_cardPreview = (Find("Panel_CardInfo") as UIPanel);
		label_cost = (Find("Label_Cost") as UILabel);
		priceData = (CommonData)DATA.GetItemInFileById("common", 2);
		price = int.Parse(priceData.val);
		(Find("Sprite_Frame2_Right_Label_Tip10") as UILabel).text = GlobalData.LocalizationMng.GetSentence("city_war_sscc");
		(Find("Label_Tip2") as UILabel).text = GlobalData.LocalizationMng.GetSentence("city_war_zszr");
		(Find("Sprite_Frame2_Left_Label_Tip2") as UILabel).text = GlobalData.LocalizationMng.GetSentence("city_war_bhsj");
		(Find("Label_Tip3") as UILabel).text = LS.Str("battlelineup_socre");
		UIEventListener.Get(btn_close).onClick += OnClickClose;
		UIEventListener.Get(btn_fight).onClick += OnClickFight;
		Messenger.AddListener(CitySystemModuleEvent.FIGHT_CONSUME_BUY.ToString(), GC_FIGHT_CONSUME_BUY);
		// Registering `Show` as a message handler is how the server reply to the `OnEnable`
		// request opens and fills this panel.
		Messenger.AddListener<C3036_GC_GET_HOLD_STRATEGOS>(CityWarEvent.SHOW_CITY_SIEGE_WINDOW.ToString(), Show);
	}

	private void GC_FIGHT_CONSUME_BUY()
	{
		// Follows the chain from the city's `att_consume_id` to its consume record to that
		// record's first consume item. Any further consume items are not considered.
		int consume_id = GlobalData.CitySystemVo.CityDictionary[currentCityId].BaseData.att_consume_id;
		int consume_item_id = GlobalData.ConsumeDataMng.GetConsumeById(consume_id).consume_items[0];
		itemvo = GlobalData.ConsumeDataMng.GetConsumeItemById(consume_item_id);
		int itemNumByModelId = GlobalData.ItemDataMng.GetItemNumByModelId(itemvo.item_model_id);
		// NGUI colour tags: the amount is red when fewer items are held than needed, otherwise
		// green. "[-]" ends the colour.
		string text = (itemNumByModelId < itemvo.number) ? "[ff0000]" : "[00ff00]";
		label_cost.text = text + itemvo.number + "[-]";
	}

	private void OnClickClose(GameObject go)
	{
		// The countdown is stopped before closing so it does not keep ticking after the dialog is
		// gone.
		if (IsInvoking("UpdateProtectTime"))
		{
			CancelInvoke("UpdateProtectTime");
		}
		Close();
	}

	private void OnClickFight(GameObject go)
	{
		AudioManager.Play(AudioEnum.Audio_Button_Click);
		int itemNumByModelId = GlobalData.ItemDataMng.GetItemNumByModelId(itemvo.item_model_id);
		if (list_strategos.Count > 0 && itemNumByModelId >= itemvo.number)
		{
			// `Fight` is stored as the global start callback and the battle type is set, so the
			// lineup panel can start the city attack.
			GlobalData.StartFightFun = Fight;
			GameCommonValue.Battle = BattleType.CITY_WAR;
			BattleLineupPanel battleLineupPanel = WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel, null, false) as BattleLineupPanel;
			battleLineupPanel.SetPanel(list_strategos);
			return;
		}
		string text = string.Empty;
		if (itemNumByModelId < itemvo.number)
		{
			int num = itemvo.number - itemNumByModelId;
			// For example, needing 10 items while holding 3, with a price of 5, gives num = 7,
			// num2 = ceil(7 / 5) = 2 bundles and endnum = 10. Confirming the two-button prompt
			// sends 10 in the buy request.
			int num2 = (int)Math.Ceiling((float)num * 1f / (float)price);
			int endnum = num2 * price;
			string text2 = string.Format(LS.StrWithCharp("file_cs_CityWarSiege_5"), num2, endnum);
			Action action = () =>
			{
				CitySystemDataModel.Instance.CG_FIGHT_CONSUME_BUY(endnum);
			};
			ApplicationGlobal.alert.Alert.ShowTwoButtonWin(text2, action);
		}
		else
		{
			// Reached only when enough items are held, which means the strategos list is empty.
			// The message depends on whether `GetOwnCity()` returns 3.
			text = ((GlobalData.CitySystemVo.GetOwnCity() != 3) ? LS.Str("file_cs_CityWarSiege_3") : LS.Str("file_cs_CityWarSiege_2"));
		}
		// After a buy prompt `text` is still empty, so no error tooltip is shown on top of it.
		if (!text.Equals(string.Empty))
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(text);
		}
	}

	public void Show(C3036_GC_GET_HOLD_STRATEGOS data)
	{
		NGUITools.SetActive(base.gameObject, true);
		currentCityId = data.cityId;
		label_power.text = data.sword.ToString();
		sprite_generalIcon.spriteName = data.strategosId.ToString();
		label_generalName.text = GlobalData.Strategosvo.GetStrategosById(data.strategosId).BaseData.Name;
		UpdateDefendCard(data.cardList);
		// `currentRevenueCount` is set before `UpdateSalary` because the extra reward slot may
		// display it.
		currentRevenueCount = data.revenueCount;
		UpdateSalary(data.rewardList);
		sprite_countryIcon.spriteName = ((Player_iconData)DATA.GetItemInFileById("player_icon", data.iconId)).icon_id.ToString();
		label_countryName.text = LS.StrWithCharp(data.name);
		list_strategos.Clear();
		for (int i = 0; i < data.strategosList.Length; i++)
		{
			CityListStrategos cityListStrategos = data.strategosList[i];
			list_strategos.Add(cityListStrategos.strategosId);
		}
		label_cityName.text = GlobalData.CitySystemVo.CityDictionary[currentCityId].BaseData.name;
		// Recomputes `itemvo` and the cost label for the newly shown city.
		GC_FIGHT_CONSUME_BUY();
		// The server time is in seconds. It is converted to milliseconds, and the label first
		// updates one second later, then every second.
		protectTime = data.protectTime * 1000;
		InvokeRepeating("UpdateProtectTime", 1f, 1f);
	}

	private void UpdateDefendCard(object[] cardObj)
	{
		// The 12 card slots are created and laid out once, each named by its index. Later calls
		// only refresh them.
		if (list_defendcard.Count == 0)
		{
			for (int i = 0; i < 12; i++)
			{
				GameObject gameObject = NGUITools.AddChild(trans_defendCardParent.gameObject, trans_defendCard.gameObject);
				NGUITools.SetActive(gameObject, true);
				gameObject.name = i.ToString();
				DefendCard defendCard = new DefendCard(gameObject.transform, OnPressCard);
				list_defendcard.Add(defendCard);
			}
			trid_defendCardParent.Reposition();
		}
		// Slots beyond the number of cards are cleared with null, and any cards past the twelfth
		// are ignored.
		for (int j = 0; j < 12; j++)
		{
			if (j < cardObj.Length)
			{
				CityListCard data = cardObj[j] as CityListCard;
				list_defendcard[j].UpdateInfo(data);
			}
			else
			{
				list_defendcard[j].UpdateInfo(null);
			}
		}
	}

	/// <summary>
	/// Both branches destroy every existing item and build `num` reward items plus one extra item.
	/// The extra item shows the city's tax item icon and quality frame from the "city_tax" table,
	/// so `list_salary` always ends with `num + 1` entries.
	/// </summary>
	private void UpdateSalary(object[] rewardList)
	{
		int count = list_salary.Count;
		int num = rewardList.Length;
		if (count < num)
		{
			for (int i = 0; i < count; i++)
			{
				UnityEngine.Object.Destroy(list_salary[i].transform.gameObject);
			}
			list_salary.Clear();
			for (int j = 0; j < num; j++)
			{
				GameObject gameObject = NGUITools.AddChild(trans_salaryParent.gameObject, trans_salaryItem.gameObject);
				NGUITools.SetActive(gameObject, true);
				Salary salary = new Salary(gameObject.transform, OnPressSalary);
				list_salary.Add(salary);
			}
			GameObject gameObject2 = NGUITools.AddChild(trans_salaryParent.gameObject, trans_salaryItem.gameObject);
			NGUITools.SetActive(gameObject2, true);
			Salary salary2 = new Salary(gameObject2.transform, OnPressSalary);
			salary2.sprite_icon.spriteName = ((City_taxData)DATA.GetItemInFileById("city_tax", currentCityId)).itemId.ToString();
			salary2.sprite_quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)((City_taxData)DATA.GetItemInFileById("city_tax", currentCityId)).quality);
			list_salary.Add(salary2);
		}
		else if (count >= num)
		{
			for (int k = 0; k < count; k++)
			{
				UnityEngine.Object.Destroy(list_salary[k].transform.gameObject);
			}
			list_salary.Clear();
			for (int l = 0; l < num; l++)
			{
				GameObject gameObject3 = NGUITools.AddChild(trans_salaryParent.gameObject, trans_salaryItem.gameObject);
				NGUITools.SetActive(gameObject3, true);
				Salary salary3 = new Salary(gameObject3.transform, OnPressSalary);
				list_salary.Add(salary3);
			}
			GameObject gameObject4 = NGUITools.AddChild(trans_salaryParent.gameObject, trans_salaryItem.gameObject);
			NGUITools.SetActive(gameObject4, true);
			Salary salary4 = new Salary(gameObject4.transform, OnPressSalary);
			salary4.sprite_icon.spriteName = ((City_taxData)DATA.GetItemInFileById("city_tax", currentCityId)).itemId.ToString();
			salary4.sprite_quality.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6((byte)((City_taxData)DATA.GetItemInFileById("city_tax", currentCityId)).quality);
			list_salary.Add(salary4);
		}
		grid_salaryParent.Reposition();
		// Besides the immediate `Reposition`, this asks the grid to lay itself out again on a
		// later update.
		grid_salaryParent.repositionNow = true;
		// With 3 rewards there are 4 slots: slots 0–2 get the rewards and slot 3 gets
		// `currentRevenueCount`. With 2 rewards there are 3 slots: only slots 0–1 are updated, and
		// slot 2 keeps just the icon and frame set at creation.
		if (num > 2)
		{
			for (int m = 0; m < list_salary.Count; m++)
			{
				if (rewardList.Length - 1 < m)
				{
					list_salary[m].UpdateInfo(currentRevenueCount);
					continue;
				}
				RewardList data = rewardList[m] as RewardList;
				list_salary[m].UpdateInfo(data);
			}
		}
		else
		{
			for (int n = 0; n < list_salary.Count - 1; n++)
			{
				RewardList data2 = rewardList[n] as RewardList;
				list_salary[n].UpdateInfo(data2);
			}
		}
	}

	private void OnPressSalary(int itemId, bool isPress)
	{
		if (isPress)
		{
			// Pressing a reward shows its item tooltip and releasing it hides the tooltip again.
			AwardVo awardVo = Util.Instance.PackageItemAward(itemId);
			Messenger.Broadcast<AwardVo>(AwardEvent.SHOW_OBTAIN_ITEM_TOOLTIP.ToString(), awardVo);
		}
		else
		{
			Messenger.Broadcast(AwardEvent.HIDE_OBTAIN_ITEM_TOOLTIP.ToString());
		}
	}

	private void Fight()
	{
		// Called through `GlobalData.StartFightFun` once the lineup is confirmed. It attacks
		// `currentCityId` with the current strategos.
		CitySystemDataModel.Instance.CG_ATTACK_CITY(currentCityId, GlobalData.Strategosvo.CurrentStrategos.StrategosId);
	}

	private void UpdateProtectTime()
	{
		// Subtracts one second per tick and redraws the label. At zero or below the countdown
		// stops and the label shows a green "00:00:00".
		protectTime -= 1000;
		string time = Util.Instance.GetTime(protectTime);
		label_protectTime.text = time;
		if (protectTime <= 0)
		{
			if (IsInvoking("UpdateProtectTime"))
			{
				CancelInvoke("UpdateProtectTime");
			}
			label_protectTime.text = Util.Instance.GetStringColor("00:00:00", ColorType.Green);
		}
	}

	private void OnPressCard(CardVO cardvo, bool state)
	{
		if (state)
		{
			ShowCardPreview(cardvo);
		}
		else
		{
			HideCardPreview();
		}
	}

	private void ShowCardPreview(CardVO cardVo)
	{
		// The preview card prefab is instantiated under the preview panel on first use and reused
		// afterwards.
		if (cardInfoManager == null)
		{
			GameObject gameObject = ResourceLoader.Instantiate(Util.Instance.cardPrefabPath, panel_cardPreview.gameObject);
			cardInfoManager = gameObject.GetComponent<CardPrefabInfoManager>();
		}
		cardInfoManager.UpdateInfo(cardVo, 1, 1);
		NGUITools.SetActive(panel_cardPreview.gameObject, true);
	}

	private void HideCardPreview()
	{
		NGUITools.SetActive(panel_cardPreview.gameObject, false);
	}

	protected override void Dispose()
	{
		base.Dispose();
		// Removes the two listeners added in `Initialize`.
		Messenger.RemoveListener(CitySystemModuleEvent.FIGHT_CONSUME_BUY.ToString(), GC_FIGHT_CONSUME_BUY);
		Messenger.RemoveListener<C3036_GC_GET_HOLD_STRATEGOS>(CityWarEvent.SHOW_CITY_SIEGE_WINDOW.ToString(), Show);
	}
}

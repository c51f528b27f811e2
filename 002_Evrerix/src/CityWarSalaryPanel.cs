/*
 * Fills a grid of reward items for a city or an activity, reusing the item objects across calls
 * through `itemList`. The first `SetData` overload reads the revenue reward table, finds the row
 * for the current city and revenue count, and parses its reward string as JSON. It then grows or
 * shrinks the item list to match. The second overload takes its rewards from an output entry found
 * through an activity task, and hides surplus items instead of destroying them.
 */
using System.Collections.Generic;
using Civil.Data.City;
using SimpleJson;
using UnityEngine;

[CustomLuaClass]
public class CityWarSalaryPanel : JallavanDialogBase
{
	private UIGrid sprite_grid;

	private GameObject salaryItem;

	private UILabel label_tip;

	private List<object> cityReward;

	private List<SalaryItem> itemList;

	protected override void Initialize()
	{
		base.Initialize();
		allowMaskClick = true;
		sprite_grid = (Find("Grid") as UIGrid);
		salaryItem = (Find("SalaryItem") as GameObject);
		label_tip = (Find("Label_Title") as UILabel);
	}

	public void SetData(int index)
	{
		NGUITools.SetActive(base.gameObject, true);
		label_tip.text = string.Format(LS.Str("city_war_ssts"), index);
		// Counts above 6 use the row for 6. For example, index 9 shows "9" in the title but looks
		// up rewards with `revenueCount` 6.
		index = ((index <= 6) ? index : 6);
		object itemsByFilename = DATA.GetItemsByFilename("city_revenue_reward");
		// The table rows are copied into `cityReward` on the first call only and reused
		// afterwards.
		cityReward = ((cityReward != null) ? cityReward : new List<object>(((Dictionary<int, object>)itemsByFilename).Values));
		string text = string.Empty;
		for (int i = 0; i < cityReward.Count; i++)
		{
			City_revenue_rewardData city_revenue_rewardData = (City_revenue_rewardData)cityReward[i];
			if (city_revenue_rewardData.cityId == GlobalData.CitySystemVo.CurrentCity && index == city_revenue_rewardData.revenueCount)
			{
				text = city_revenue_rewardData.rewards;
				break;
			}
		}
		// Single quotes in the stored reward text become double quotes so it parses as JSON. If no
		// row matched, the text is empty and "[]" gives zero rewards.
		string json = (text.Length > 0) ? text.Replace("'", "\"") : "[]";
		JsonArray jsonArray = (JsonArray)SimpleJson.SimpleJson.DeserializeObject(json);
		if (itemList == null)
		{
			itemList = new List<SalaryItem>();
		}
		int count = itemList.Count;
		int count2 = jsonArray.Count;
		int num = (count2 <= count) ? count2 : count;
		// With 5 items and 3 rewards, items 3 and 4 are destroyed and removed. With 2 items and 4
		// rewards, items 2 and 3 are created from the `salaryItem` template.
		if (count > num)
		{
			for (int j = num; j < count; j++)
			{
				Object.Destroy(itemList[j].transform.gameObject);
			}
			itemList.RemoveRange(count2, count - count2);
		}
		else
		{
			for (int k = count; k < count2; k++)
			{
				GameObject gameObject = NGUITools.AddChild(sprite_grid.gameObject, salaryItem);
				gameObject.SetActive(true);
				SalaryItem item = new SalaryItem(gameObject.transform);
				item.UpdateData((JsonObject)jsonArray[k]);
				itemList.Add(item);
			}
		}
		sprite_grid.Reposition();
		// Every remaining item is refreshed from the array at its index, including the ones just
		// created.
		for (int l = 0; l < itemList.Count; l++)
		{
			itemList[l].UpdateData((JsonObject)jsonArray[l]);
		}
	}

	/// <summary>
	/// Unlike the first overload, this one keeps surplus items and only deactivates them. For
	/// example, 4 items and 2 outputs leave items 2 and 3 hidden.
	/// </summary>
	public void SetData(int index, object obj)
	{
		label_tip.text = string.Format(LS.Str("activity_haolibao"), index);
		string modelId = ((Activity_taskData)obj).outPutId.ToString();
		// `obj` must be an `Activity_taskData`. Its `outPutId` selects the output whose
		// `NewOwnLists` supplies one entry per item.
		OutputDataVO newOutPut = GlobalData.OutputDataMng.GetNewOutPut(modelId);
		itemList = ((itemList != null) ? itemList : new List<SalaryItem>());
		int count = itemList.Count;
		int count2 = newOutPut.NewOwnLists.Count;
		int num = (count2 <= count) ? count2 : count;
		for (int i = 0; i < num; i++)
		{
			itemList[i].transform.gameObject.SetActive(true);
			itemList[i].UpdateData(newOutPut.NewOwnLists[i]);
		}
		if (count2 > num)
		{
			for (int j = num; j < count2; j++)
			{
				GameObject gameObject = NGUITools.AddChild(sprite_grid.gameObject, salaryItem);
				gameObject.SetActive(true);
				SalaryItem item = new SalaryItem(gameObject.transform);
				item.UpdateData(newOutPut.NewOwnLists[j]);
				itemList.Add(item);
			}
		}
		else
		{
			for (int k = num; k < count; k++)
			{
				itemList[k].transform.gameObject.SetActive(false);
			}
		}
		sprite_grid.Reposition();
	}
}

/*
 * Opens a reminder dialog listing city revenues. When shown, and only if the template, city data
 * and a non-empty `RevenuesList` are all present, it clones the template under the dialog. It then
 * gives the clone a `CitySalaryRemindItem` that points back to this panel, and passes the revenue
 * list plus the clone to the `CustomList` to build the entries.
 */
using UnityEngine;

public class CityWarSalaryRemindPanel : JallavanDialogBase
{
	private CustomList sprite_grid;

	private GameObject salaryItem;

	protected override void OnEnable()
	{
		base.OnEnable();
	}

	protected override void Initialize()
	{
		base.Initialize();
		// Lets a click on the background mask close the dialog.
		allowMaskClick = true;
		sprite_grid = (Find("Grid") as CustomList);
		salaryItem = (Find("SalaryItem") as GameObject);
		(Find("Label_Tip1") as UILabel).text = LS.Str("city_war_cssstx");
	}

	protected override void Show()
	{
		base.Show();
		if (!(salaryItem == null) && GlobalData.CitySystemVo != null && !(GlobalData.CitySystemVo.RevenuesList.Count == 0))
		{
			GameObject gameObject = NGUITools.AddChild(base.gameObject, salaryItem);
			gameObject.SetActive(true);
			CitySalaryRemindItem citySalaryRemindItem = gameObject.AddComponent<CitySalaryRemindItem>();
			citySalaryRemindItem.ParControl = this;
			sprite_grid.SetData(GlobalData.CitySystemVo.RevenuesList, gameObject);
		}
	}

	protected override void Dispose()
	{
	}
}

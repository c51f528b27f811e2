/*
 * A salary button that shows itself only while the city system's revenue list is non-empty. Awake
 * subscribes to revenue messages and requests revenues at once. A city-modify message requests
 * them again, and each revenue reply rechecks the list.
 */
using UnityEngine;

public class ItemButtonSalary : MonoBehaviour {
	
	UnityEngine.GameObject goHint;

	void Awake()
	{
		goHint = this.transform.Find("SpriteHint").gameObject;
		//添加监听
		Messenger.AddListener(CitySystemModuleEvent.CG_CITY_REVENUE.ToString(),GC_GET_REVENUES);
		Messenger.AddListener(CitySystemModuleEvent.CG_CITY_REVENUES.ToString(),GC_GET_REVENUES);
		Messenger.AddListener(CitySystemModuleEvent.GC_CITY_MODIFY.ToString(),UpdateCitySalary);
		
		UIEventListener.Get(this.gameObject).onClick += OnClickSalary;
		UpdateCitySalary();
	}

	void UpdateCitySalary ()
	{
		CitySystemDataModel.Instance.CG_GET_REVENUES();
	}

	void OnClickSalary(GameObject go)
	{
		WindowStack.Instance.OpenWindow(WindowResId.CityWarSalaryRemindPanel, null, false);
	}

	void GC_GET_REVENUES()
	{
		bool isSelected = false;
		if(GlobalData.CitySystemVo.RevenuesList.Count > 0) {
			isSelected = true;
		}

		goHint.SetActive(isSelected);
		// Hiding its own object leaves the listeners registered, because they are removed only in
		// OnDestroy, so a later non-empty reply shows the button again.
		this.gameObject.SetActive(isSelected);
	}

	void OnDestroy() {
		Messenger.RemoveListener(CitySystemModuleEvent.CG_CITY_REVENUE.ToString(),GC_GET_REVENUES);
		Messenger.RemoveListener(CitySystemModuleEvent.CG_CITY_REVENUES.ToString(),GC_GET_REVENUES);
		Messenger.RemoveListener(CitySystemModuleEvent.GC_CITY_MODIFY.ToString(),UpdateCitySalary);
	}
}

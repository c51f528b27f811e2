/*
 * Dialog showing the current dungeon of a city: description, title, ration cost, enemy cards, up
 * to three discovery awards and the sweep output. Initialize must run before Show. Show reads
 * GlobalData.CitySystemVo.CurrentDungeon and rebuilds each section, disposing of what an earlier
 * Show created. Pressing fight does not send the request at once: it stores Fight in
 * GlobalData.StartFightFun and opens the lineup panel, so the request is sent only when that
 * stored callback is called.
 */
using System.Collections.Generic;
using Assets.Scripts.utils;
using Config;
using UnityEngine;

public class CityFightPanel : JallavanDialogBase
{
	private UIButton button_close;
	private UIButton button_fight;
	private UILabel label_info;
	private UILabel label_title;
	private UILabel label_cost;

	private GameObject enemy_container;
	/// <summary>
	/// Enemy cards from the last Show, destroyed at the start of the next one.
	/// </summary>
	private List<GameObject> objsInEnemyContainer = new List<GameObject>();

	private GameObject ItemPrefab;

	private UIGrid find_container;

	private GameObject sweep_container;
	/// <summary>
	/// Award widgets kept between calls and resized by UpdateAward rather than rebuilt.
	/// </summary>
	private List<DiscoveryManager.Award> list_award;
	private GameObject FindItemPrefab;
	/// <summary>
	/// The sweep output object created by the last ShowSweep.
	/// </summary>
	private GameObject go;

	private CitySystemItemVo curCity;
	private CitySystemDungeonVo curDungeon;

	protected override void Initialize()
	{
		base.Initialize();

		button_close = this.Find("Button_Back") as UIButton;
		button_fight = this.Find("Button_Fight") as UIButton;
		label_info = this.Find("Label_Info") as UILabel;
		label_title = this.Find("Label_Title") as UILabel;
		label_cost = this.Find("Label_Cost") as UILabel;

		enemy_container = this.Find("Enemy_Container") as GameObject;

		find_container = this.Find("FindSprite_Container") as UIGrid;

		sweep_container = this.Find("SweepSprite_Container") as GameObject;

		ItemPrefab = this.Find("Enemy_ContainerItem") as GameObject;

		FindItemPrefab = this.Find("Award") as GameObject;

		var label_enemy = this.Find("Label_Enemy") as UILabel;
		label_enemy.text = LS.Str("city_gksj");
		var label_find = this.Find("FindLabel") as UILabel;
		label_find.text = LS.Str("city_ctsdcc");

		var label_sweep = this.Find("SweepLabel") as UILabel;
		label_sweep.text = LS.Str("city_cssdcc");

		var label_award = this.Find("Label_Award") as UILabel;
		label_award.text = LS.StrWithCharp("bigmapcity_award");

		UIEventListener.Get(button_close.gameObject).onClick = OnClose;
		UIEventListener.Get(button_fight.gameObject).onClick = OnFight;

	}

	void OnFight(GameObject go)
	{
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		AudioManager.Play(AudioEnum.Audio_First_Window);
		// The dungeon request is deferred, and curDungeon must still be set when the stored Fight
		// runs.
		GlobalData.StartFightFun = Fight;
		GameCommonValue.Battle = BattleType.City;
		Messenger.Broadcast(CitySystemModuleEvent.ON_CLOSE_CITY_SYSTEM.ToString());
		WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel);
	}

	void Fight()
	{
		CitySystemDataModel.Instance.CG_CITY_DUNGEON(curDungeon.BaseData.id);
	}

	void OnClose(GameObject go)
	{
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		Messenger.Broadcast<int>(CitySystemModuleEvent.ON_CLOSE_CITY_FIGHT.ToString(), curCity.Id);
		Close();
	}
	
	public void Show(CitySystemItemVo city,int index)
	{
		if (city == null)
		{
			return;
		}
		curCity = city;
		curDungeon = GlobalData.CitySystemVo.CurrentDungeon;

		label_info.text = curDungeon.BaseData.info;
		label_title.text = curDungeon.BaseData.name;

		label_cost.text = LS.Str("city_zdxh") + curDungeon.BaseData.ration;

		ShowEnemies();

		ShowFind();

		ShowSweep();
	}

	void ShowSweep()
	{
		if (go != null)
		{
			// The old sweep object is removed at once, before its replacement is parented to the
			// same container.
			DestroyImmediate(go);
		}
		go = OutputManager.Instance.CreatCenterInstancesByOutputId(curCity.BaseData.sweep_output_id.ToString(), true,
			true, 110, 110, 3);
		// The new object is reparented, and its local scale and position are reset so it sits at
		// the container's origin.
		go.transform.parent = sweep_container.transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
	}

	void ShowFind()
	{
		var awards = GlobalData.CityDiscoveryDataMng.GetAwardByCityId(curDungeon.BelongCity.Id);
		UpdateAward(awards.Awards);
	}

	void UpdateAward(List<int> awards)
	{
		if (list_award == null)
		{
			list_award = new List<DiscoveryManager.Award>();
		}

		int old_count = list_award.Count;
		// Widgets are reused and at most three awards are shown. With 1 widget and 5 awards,
		// new_count is 3, so two widgets are added and the first three awards filled. With 3
		// widgets and 1 award, widgets 1 and 2 are destroyed and RemoveRange(1, 2) drops them.
		int new_count = awards.Count > 3 ? 3 : awards.Count;
		if (old_count > new_count)
		{
			for (int i = new_count; i < old_count; i++)
			{
				Destroy(list_award[i].transform.gameObject);
			}

			list_award.RemoveRange(new_count, old_count - new_count);
		}
		else
		{
			for (int i = old_count; i < new_count; i++)
			{
				GameObject go = null;

				go = NGUITools.AddChild(find_container.gameObject, FindItemPrefab);
				NGUITools.SetActive(go, true);

				var item = new DiscoveryManager.Award(go.transform);

				list_award.Add(item);
			}
		}

		find_container.Reposition();

		for (int i = 0, max = list_award.Count; i < max; i++)
		{
			list_award[i].UpdateInfo(awards[i]);
		}
	}

	void ShowEnemies()
	{
		for (int i = 0; i < objsInEnemyContainer.Count; i++)
		{
			Destroy(objsInEnemyContainer[i]);
		}
		objsInEnemyContainer.Clear();

		var conditons = curDungeon.Enemies;
		int count = conditons.Length;

		for (int i = 0; i < count; i++)
		{
			EnemyCardControl item = CreateConsumeItem(i, enemy_container.gameObject);
			// Enemy ids are stored as strings and parsed here; a non-numeric entry makes int.Parse
			// throw FormatException.
			item.UpdateItem(int.Parse(curDungeon.Enemies[i]));
			objsInEnemyContainer.Add(item.gameObject);
		}
	}

	EnemyCardControl CreateConsumeItem(int i, GameObject go , float offset = 0,int spacex = 120)
	{
		var item = NGUITools.AddChild(go, ItemPrefab);
		var script = item.AddComponent<EnemyCardControl>();

		item.SetActive(true);
		// With the default offset and spacing, the cards sit at x = 0, 120, 240 and so on.
		item.transform.localPosition = new Vector3(spacex * (i - offset), 0);

		return script;
	}
}

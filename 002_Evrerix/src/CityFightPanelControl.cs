/*
 * MonoBehaviour form of the city fight panel. Awake looks up its widgets by child path and wires
 * the buttons through EventDelegate. Show then fills in the current dungeon's description, cost,
 * enemy cards, up to three awards and sweep output. Show relies on Awake having run and on
 * GlobalData.CitySystemVo.CurrentDungeon being set.
 */
using System.Collections.Generic;
using UnityEngine;

public class CityFightPanelControl : MonoBehaviour
{

	private UIButton button_close;
	private UIButton button_fight;
	private UILabel label_info;
	private UILabel label_title;
	private UILabel label_cost;
	private CitySystemItemVo curCity;
	private CitySystemDungeonVo curDungeon;

	private Transform enemy_container;
	private List<GameObject> objsInEnemyContainer = new List<GameObject>();
	
	private GameObject ItemPrefab;

	private UILabel label_enemy;
	private UILabel label_find;
	private UILabel label_sweep;
	private UIGrid find_container;

	private Transform sweep_container;
	private List<DiscoveryManager.Award> list_award;
	private GameObject FindItemPrefab;
	private GameObject go;

	private void Awake()
	{
		button_close = transform.FindChild("CommonWindow/Button_Back").GetComponent<UIButton>();
		button_fight= transform.FindChild("Button_Fight").GetComponent<UIButton>();
		label_info = transform.FindChild("Label_Info").GetComponent<UILabel>();
		label_title = transform.FindChild("CommonWindow/Label_Title").GetComponent<UILabel>();
		label_cost= transform.FindChild("Sprite_Cost/Label_Cost").GetComponent<UILabel>();
		label_enemy = transform.FindChild("Sprite_Enemy/Label_Enemy").GetComponent<UILabel>();
		label_find = transform.FindChild("Find/Label").GetComponent<UILabel>();
		label_sweep = transform.FindChild("Sweep/Label").GetComponent<UILabel>();
		enemy_container= transform.FindChild("Enemy_Container");
		find_container = transform.FindChild("Find/Sprite_Container").GetComponent<UIGrid>();
		sweep_container = transform.FindChild("Sweep/Sprite_Container");
		// The template enemy card sits inside Enemy_Container, so the clones are added as its
		// siblings.
		ItemPrefab = transform.FindChild("Enemy_Container/Item").gameObject;
		FindItemPrefab = transform.FindChild("Find/Award").gameObject;

		label_enemy.text = LS.Str("city_gksj");
		label_find.text = LS.Str("city_ctsdcc");
		label_sweep.text = LS.Str("city_cssdcc");
		UILabel label_award = transform.FindChild("Sprite_Award/Label_Award").GetComponent<UILabel>();
		label_award.text = LS.StrWithCharp("bigmapcity_award");
		EventDelegate.Add(button_close.onClick, OnClose);
		EventDelegate.Add(button_fight.onClick, OnFight);
	}

	void OnFight()
	{
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		AudioManager.Play(AudioEnum.Audio_First_Window);
		// Fight is stored as a callback and the lineup window is opened. The dungeon request goes
		// out only when that callback is called, using curDungeon as it is at that time.
		GlobalData.StartFightFun = Fight;
		GameCommonValue.Battle = BattleType.City;
		Messenger.Broadcast(CitySystemModuleEvent.ON_CLOSE_CITY_SYSTEM.ToString());
		WindowStack.Instance.OpenWindow(WindowResId.BattleLineupPanel);
	}

	void Fight()
	{
		CitySystemDataModel.Instance.CG_CITY_DUNGEON(curDungeon.BaseData.id);
	}

	/// <summary>
	/// Only broadcasts, leaving the hiding of the panel to listeners of ON_CLOSE_CITY_FIGHT.
	/// curCity must already have been set by Show.
	/// </summary>
	void OnClose()
	{
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		Messenger.Broadcast<int>(CitySystemModuleEvent.ON_CLOSE_CITY_FIGHT.ToString(), curCity.Id);
	}

	public void Show(CitySystemItemVo city, int index)
	{
		if (city == null)
		{
			return;
		}
		curCity = city;
		// The dungeon always comes from global state. city supplies only the sweep output and the
		// id sent on close.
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
			// Removed at once so that only one sweep object remains under sweep_container.
			DestroyImmediate(go);
		}
		go = OutputManager.Instance.CreatCenterInstancesByOutputId(curCity.BaseData.sweep_output_id.ToString(), true,true, 110, 110, 3);
		go.transform.parent = sweep_container;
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
		// At most three awards are shown, and widgets are reused across calls. With 2 widgets and
		// 4 awards, new_count is 3 and one widget is added. With 3 widgets and no awards, all
		// three are destroyed and the list is emptied.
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
				GameObject go = NGUITools.AddChild(find_container.gameObject, FindItemPrefab);
				NGUITools.SetActive(go, true);

				var item = new DiscoveryManager.Award(go.transform);

				list_award.Add(item);
			}
		}

		// The grid is laid out again after widgets are added or removed.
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
		// The previous enemy cards are removed before the new set is built.
		objsInEnemyContainer.Clear();

		var conditons = curDungeon.Enemies;
		int count = conditons.Length;

		for (int i = 0; i < count; i++)
		{
			EnemyCardControl item = CreateConsumeItem(i, enemy_container.gameObject);
			item.UpdateItem(int.Parse(curDungeon.Enemies[i]));
			objsInEnemyContainer.Add(item.gameObject);
		}
	}

	EnemyCardControl CreateConsumeItem(int i, GameObject go , float offset = 0,int spacex = 120)
	{
		var item = NGUITools.AddChild(go, ItemPrefab);
		var script = item.AddComponent<EnemyCardControl>();

		item.SetActive(true);
		// With the defaults, cards sit at x = 120 * i, e.g. the fourth card at 360.
		item.transform.localPosition = new Vector3(spacex * (i - offset), 0);
		item.transform.parent = go.transform;
		return script;
	}
}

/*
 * Keeps roles walking between linked opened cities on the big map, reusing hidden ones from a
 * pool. AddNewPlayer arms a random delay, then Update calls AddAutoRole. RoleArrived returns a
 * finished role to the pool, and StartNextWork hides it and sets isArrived, which makes Update arm
 * the next delay, so the cycle repeats. MainRole builds the player's own role on first access.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoRoleManager : WindowLayerBase
{
	private List<CityRoleControl> PoolRoles;
	private int[] timess = new int[]   { 0,9,18,27 };
	private int index;
	public BigMapInstance instance;
	private Dictionary<int, CityRoleControl> roleDic;
	bool isArrived = false;
	bool isAddNewPlayer = false;
	private GameObject rolePrafab;

	public override void Initialize()
	{
		PoolRoles = new List<CityRoleControl>();
		rolePrafab = Find("Container_Role") as GameObject;
		roleDic = new Dictionary<int, CityRoleControl>();
	}

	float startTime;
	float deltaTime;
	public void AddNewPlayer()
	{
		// The int overload of Random.Range excludes its upper bound, so the index runs from 0 to 2
		// and the delay is 0, 9 or 18 seconds.
		deltaTime = timess[Random.Range(0, timess.Length - 1)];
		startTime = Time.realtimeSinceStartup;
		isAddNewPlayer = true;
	}

	CityRoleControl mainRole;
	public CityRoleControl MainRole
	{
		get
		{
			// Built once and cached. It is never added to roleDic, so RoleArrived ignores its id.
			if (mainRole == null)
			{
				GameObject obj = GameObjectUtility.AddGameObject(gameObject, Instantiate(rolePrafab) as GameObject);
				obj.SetActive(true);
				var roleControl = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<CityRoleControl>(obj);
				roleControl.RoleType = RoleControlType.MY_ROLE;
				roleControl.Initialize();
				mainRole = roleControl;
			}
			return mainRole;
		}
	}

	protected override void Update()
	{
		base.Update();
		if (isAddNewPlayer && Time.realtimeSinceStartup - startTime > deltaTime)
		{
			AddAutoRole();
			isAddNewPlayer = false;
		}

		if (!isAddNewPlayer && isArrived)
		{
			AddNewPlayer();
			isArrived = false;
		}
	}

	public void AddAutoRole()
	{
		// Start ids are drawn from 1 to LastestCity.Id - 1, so an Id of 1 or less leaves nothing
		// to pick.
		if (GlobalData.CitySystemVo == null || GlobalData.CitySystemVo.LastestCity == null ||
		    GlobalData.CitySystemVo.LastestCity.Id <= 1)
		{
			return;
		}
	
		int subsecricers_from = Random.Range(1, GlobalData.CitySystemVo.LastestCity.Id);
		var links = CityMapManager.Instance.GetLinkCities(subsecricers_from);
		if (links.Count == 0)
		{
		
			return;
		}
		int subsecribers_to = Random.Range(0, links.Count);
		subsecribers_to = links[subsecribers_to];
		CityRoleControl control;
		// An empty pool builds a new role. Ids start at 101, so the third role built gets 103.
		if (PoolRoles.Count <= 0)
		{
			GameObject go = NGUITools.AddChild(gameObject, rolePrafab);
			go.SetActive(true);
			control = SingletonMono<ScriptManager>.Instance.WrapperScriptBehaviour<CityRoleControl>(go);
			control.Initialize();
			control.RoleType = RoleControlType.AUTO_ROLE;
			index++;
			control.RoleId = 100+index;
			roleDic.Add(control.RoleId,control);
		}
		else
		{
			control = PoolRoles[0];
			PoolRoles.Remove(control);
		}
		
		if(control.IsMoving)
		return;
		var vo = GlobalData.CitySystemVo.CityDictionary[subsecricers_from];
		control.transform.localPosition = BigMapCoordinate.Map[vo.BaseData.coordinate_id];

		control.gameObject.SetActive(true);

		control.SetPath(subsecricers_from, subsecribers_to);
	}

	public void RoleArrived(int roleid)
	{
		if(!roleDic.ContainsKey(roleid))
			return;
		
		var role = roleDic[roleid];
		PoolRoles.Add(role);
		StartCoroutine(StartNextWork(role));
	}

	IEnumerator StartNextWork(CityRoleControl control)
	{
		// The role is hidden first, and only 0.2 seconds later may Update schedule the next spawn.
		yield return new WaitForSeconds(0.2f);
		control.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		isArrived = true;
	}

	public override void Dispose()
	{
		
	}
}

/*
 * Sends roles across the big map in rounds: StartAutoWork picks one time slot, Play spawns or
 * reuses a role in that slot, and RoleArrived returns it to the pool. Update starts the next round
 * only once the round's time has run out (canPlay) and the role has arrived (isArrived).
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class StoreRoleManager : MonoBehaviour {
	
	private  float ratio = 0.3f; //出现游商几率
	private int distantTime = 30; //几率出现的时间
	
	private Transform roleTransform;
	
	private List<CityRoleControl> PoolRoles;

	private int times;
	private int random;	
	
	private int index;	
	
	private Dictionary<int , CityRoleControl> roleDic; 
	
	private bool canPlay;
	
	private bool isArrived;
	
	void Awake()
	{
		PoolRoles = new List<CityRoleControl>();
		
		roleTransform = transform.FindChild("BigMapClip/BigMap/Container_Role");
		roleTransform.gameObject.AddComponent<BoxCollider>();

		// With ratio 0.3, times is floor(3.33) = 3 slots.
		times = Mathf.FloorToInt( 1/ratio);
		
		roleDic = new Dictionary<int, CityRoleControl>();
	}




	//开始游商的回合
	public void StartAutoWork(){
		isArrived = false;
		canPlay = false;
		// Range with int arguments excludes the maximum, so random is 0, 1 or 2.
		random = UnityEngine.Random.Range(0, times);
		
		StartCoroutine(Play());
	}
	
	IEnumerator Play(){
		for(int i=0; i < times ; i++){
			if(i == random){
				StopCoroutine(Play());
				AddAutoRole();
			}
			// Each slot lasts distantTime * ratio = 9 s, so a round takes 27 s before canPlay is
			// set.
			yield return new WaitForSeconds(distantTime * ratio);
		}
		canPlay = true;
	}

	
	
	public void AddAutoRole(){
		// With no city past id 1 there is nowhere to start, so the round counts as arrived at
		// once.
		if(GlobalData.CitySystemVo.LastestCity.Id <= 1){
			isArrived = true;
			return;
		}
		//随机选择一座主城已通过的城市
		int randomCity = UnityEngine.Random.Range(1, GlobalData.CitySystemVo.LastestCity.Id);
		//取出这个城市所对应的能够经过的城市
		List<int> targetList = CityMapManager.Instance.GetLinkCities(randomCity);
		int count = UnityEngine.Random.Range(0, targetList.Count);
		//随机选择的城市ID
		count = targetList[count];
		//当前派发的随机角色
		CityRoleControl randomRole;
		if(PoolRoles.Count <= 0){
			// The pool is empty: clone the Container_Role template beside it and register it under
			// ids 101, 102 and so on, which RoleArrived uses to find it.
			GameObject go = NGUITools.AddChild(roleTransform.parent.gameObject, roleTransform.gameObject);
			randomRole = go.GetComponent<CityRoleControl>();
			randomRole.RoleType = RoleControlType.FOOTSTORE_ROLE;
			
			index ++;
			randomRole.RoleId = 100 + index;
			roleDic.Add(randomRole.RoleId , randomRole);
		}else{
			randomRole = PoolRoles[0];
			PoolRoles.Remove(randomRole);
		}


		//找到当前城市的位置
		CitySystemItemVo city = GlobalData.CitySystemVo.CityDictionary[randomCity];
		//设置位置

		randomRole.transform.localPosition = BigMapCoordinate.Map[city.BaseData.coordinate_id];
		//显示
		randomRole.gameObject.SetActive(true);
		
		//设置起始城市和结束城市
		randomRole.SetPath(randomCity , count);
	}

	public void RoleArrived(int roleid)
	{
		CityRoleControl control = roleDic[roleid];
		PoolRoles.Add(control);
		// The role is hidden 0.2 s later and isArrived is set after another 0.2 s, letting Update
		// start the next round.
		StartCoroutine(StartNextWork(control));

	}
	
	IEnumerator StartNextWork(CityRoleControl control){
		yield return new WaitForSeconds(0.2f);
		control.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		isArrived = true;
	}


	void Update(){
		if(isArrived && canPlay){
			StartAutoWork();
		}

	}



}

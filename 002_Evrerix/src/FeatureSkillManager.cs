/*
 * Shows the general-skill banner for player and enemy skills. While the skill runs, living puppets
 * move to layer 23, the only layer LayerManager's front-camera setup renders. showEffect creates
 * banner objects under the UI camera, turns fog off, marks the skill start and schedules
 * resetPuppetLayer. resetPuppetLayer restores layers, HP bars and fog, destroys the tracked
 * objects, then schedules hiding the front camera. Both delayed steps return early while a newer
 * skill is still active, so back-to-back skills end in one restore. Messenger handlers adjust
 * puppets that appear or die during a skill.
 */
using UnityEngine;
using System.Collections.Generic;
using Civil.Const;

class FeatureSkillManager : MonoBehaviour
{
    /// <summary>
    /// Vertical offset for the player's banner; enemy banners use -80 and a mirrored scale instead.
    /// </summary>
    private const float SKILL_DY = -450f;	// 技能图的偏移位置

	/// <summary>
	/// Every object made by createAndAddParent, destroyed together by clearEffect.
	/// </summary>
	private List<GameObject> objList = new List<GameObject>();
	private Transform uiRoot;
	private GameObject uiGuide;
	/// <summary>
	/// Fog setting captured in Awake and restored after each skill.
	/// </summary>
	private bool fogSeting;

	void Awake()
	{
		fogSeting = RenderSettings.fog;
		InitEventListener();
	}
	
	Transform getUiRoot()
	{
		// Cached after the first successful find; a failed find is retried on the next call.
		if (uiRoot == null)
		{
			GameObject go = GameObject.Find("UI Root/Camera");
			if (go != null)
			{
				uiRoot = go.transform;
			}
		}
		return uiRoot;
	}

	private void InitEventListener()
	{
		Messenger.AddListener<GeneralSkillDataVO>(SkillEvent.UseGeneralSkill.ToString(), this.UseGeneralSkill);
        Messenger.AddListener<Puppet>(BattleEvent.RTY_AddNewPuppet.ToString(), this.AddNewPuppet);
        Messenger.AddListener<UnityEngine.GameObject>(BattleEvent.RTY_DiePuppet.ToString(), this.DiePuppet);
        Messenger.AddListener(BattleEvent.UserEnemySkill.ToString(), this.UseEnemySkill);  
    }

	void OnDestroy()
	{
        Messenger.RemoveListener<GeneralSkillDataVO>(SkillEvent.UseGeneralSkill.ToString(), this.UseGeneralSkill);
        Messenger.RemoveListener<Puppet>(BattleEvent.RTY_AddNewPuppet.ToString(), this.AddNewPuppet);
        Messenger.RemoveListener<UnityEngine.GameObject>(BattleEvent.RTY_DiePuppet.ToString(), this.DiePuppet);
        Messenger.RemoveListener(BattleEvent.UserEnemySkill.ToString(), UseEnemySkill);

        clearEffect();
	}

	GameObject createAndAddParent(string path, Transform parent)
	{
		GameObject go = ResourceLoader.Instantiate(path);
        go.transform.parent = parent;
        // Local position and scale are reset after parenting; showEffect then overrides the
        // position.
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        objList.Add(go);
		return go;
	}

	private void AddNewPuppet(Puppet puppet)
	{
		// Acts only during an active skill: excluded types just lose their HP bar, and the rest
		// join layer 23 like the existing puppets.
		if(!LayerManager.IsUseGeneraSkill) return;
		if (!canUpdateLayer(puppet))
		{
			puppet.HidHp();
			return;
		}
        SetPuppetLayer(puppet, 23);
	}

	private void DiePuppet(GameObject go)
	{
		if(!LayerManager.IsUseGeneraSkill) return;
		// Scans every puppet and returns each dead one to its own Layer, so corpses leave layer 23
		// during a skill.
		List<Puppet> puppetList = SceneManager.Instance.DO;
		for (int i = 0; i < puppetList.Count; i++)
		{
			Puppet p = puppetList[i];
			if (!p.IsLive)
			{
				SetPuppetLayer(p, p.Layer);
			}
		}
	}

	void SetPuppetLayer(Puppet puppet, int layer)
	{
		// Relayers the viewer's hierarchy and then each troop transform's hierarchy; the viewer
		// must carry an AnimationController.
		if (puppet == null || puppet.Viewer == null) return;
		LayerManager.UpdateObjLayer(puppet.Viewer, layer);
		AnimationController ac = puppet.Viewer.GetComponent<AnimationController>();
		List<Transform> soldeirList = ac.TroopList;
		if (soldeirList != null)
		{
			for (int i = 0, count = soldeirList.Count; i < count; i++)
			{
				Transform trans = soldeirList[i];
				LayerManager.UpdateObjLayer(trans, layer);
			}
		}
		
	}

    private void UseGeneralSkill(Civil.Const.GeneralSkillDataVO skillVo)
    {
        if (skillVo != null)
        {
            showEffect(skillVo.SkillName);
        }
    }

	private void UseEnemySkill()
	{
		// Each message consumes one queued enemy action; a missing or empty queue makes it a
		// no-op.
		if (GlobalData.SceneVo.EnemyGaneralIdSkill == null || GlobalData.SceneVo.EnemyGaneralIdSkill.Count < 1)
			return;
		EnemyActionVO enemyActionVO = GlobalData.SceneVo.EnemyGaneralIdSkill.Dequeue();
		if (enemyActionVO != null)
		{
			showEffect(enemyActionVO.skillVO.SkillName, true);
		}
	}

    private void showEffect(string name, bool isEnemy = false)
    {
        
        // The guide overlay is created once per burst of skills; clearEffect nulls it so the next
        // burst recreates it.
        if (uiGuide == null)
        {
            uiGuide = createAndAddParent("Prefabs/Battle/UiGuide", getUiRoot());
		}
        GameObject effect = createAndAddParent("Prefabs/Battle/UiGeneralSkill", getUiRoot());
		// Enemy banners are mirrored horizontally, and the label is flipped again so its two flips
		// cancel and the text reads normally.
		if (isEnemy)
		{
			effect.transform.localPosition = new Vector3(0f, -80f, -2000f);
			effect.transform.localScale = new Vector3(-1f, 1f, 1f);
			effect.transform.Find("SkillName").localScale = new Vector3(-1f, 1f, 1f);
		}
		else
		{
			effect.transform.localPosition = new Vector3(0f, SKILL_DY, -2000f);
		}
		effect.transform.Find("SkillName").GetComponent<UILabel>().text = name;
        
        Transform generalTrs = effect.transform.Find("Sprite/GeneralModel");
        // Builds the caster side's general model inside the banner, then puts the model's
        // hierarchy on layer 8.
        Util.Instance.CreateStrategosPrefab(effect.transform.Find("Sprite/GeneralModel").gameObject
            , isEnemy ? GlobalData.SceneVo.EnemyGaneralId : GlobalData.PlayerVo.GeneralId);
        LayerManager.UpdateObjLayer(generalTrs.gameObject, 8);
        
       
        

		uiGuide.SetActive(true);
		RenderSettings.fog = false;
		// 设置场景关卡全部人物的显示
		if (SceneManager.Instance != null)
		{
			if (SceneManager.Instance.BattleFrontCamera != null)
			{	// 战斗前景可见
				SceneManager.Instance.BattleFrontCamera.gameObject.SetActive(true);
			}
			List<Puppet> puppetList = SceneManager.Instance.DO;
			for (int i = 0; i < puppetList.Count; i++)
			{
				Puppet p = puppetList[i];
				// Only living puppets whose type allows it are lifted; gates and paths stay put.
				if (p.IsLive && canUpdateLayer(p))
				{
					SetPuppetLayer(p, 23);
				}
			}
		}
		// The start is marked before scheduling, so the reset fires GENERAL_SKILL_TIME later, just
		// after IsUseGeneraSkill turns false thanks to its 0.05 margin.
		LayerManager.UserGenraSkill();
		Invoke("resetPuppetLayer", LayerManager.GENERAL_SKILL_TIME);
    }

	void resetPuppetLayer()
	{
		// 防止连续使用武将技 则第一个动画就不做还原操作 而直接使用下个动画的
		if(LayerManager.IsUseGeneraSkill) return;
		// Shows HP bars for living puppets and restores the stored Layer of every allowed puppet,
		// dead or alive.
		List<Puppet> puppetList = SceneManager.Instance.DO;
		for (int i = 0; i < puppetList.Count; i++)
		{
			Puppet p = puppetList[i];
			if(p.IsLive)
			{
				p.ShowHp();
			}
			if (canUpdateLayer(p))
			{
                SetPuppetLayer(p, p.Layer);
			}	
		}
		clearEffect();
		RenderSettings.fog = fogSeting;

		// The front camera is hidden three seconds later unless another skill has started in the
		// meantime.
		Invoke("restBattleFrontCamera", 3);

    }

	void restBattleFrontCamera()
	{
		if(LayerManager.IsUseGeneraSkill)
			return;
		if(SceneManager.Instance == null || SceneManager.Instance.BattleFrontCamera == null)
			return;

		SceneManager.Instance.BattleFrontCamera.gameObject.SetActive(false);

	}

	void clearEffect()
	{
		// Destroys the banners, the guide and the general models together.
		for (int i = objList.Count - 1; i >= 0; i--)
		{
			GameObject go = objList[i];
			Destroy(go);
		}
		objList.Clear();
		uiGuide = null;
	}

	bool canUpdateLayer(Puppet puppet)
	{
		// Gate, gate-camp-miniontip and path types are never relayered.
		switch (puppet.VO.BType)
		{
			case BForce.BF_GATE:
			case BForce.BF_GATE_CAMP_MINIONTIP:
			case BForce.BF_PATH:
				return false;

			default:
				return true;
		}
	}
}

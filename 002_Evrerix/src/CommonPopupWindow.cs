/*
 * Listens globally for level-up, unified-award and server-wait messages and turns them into
 * popups. Level-ups and awards are queued through ActionPriorityList with their own priorities
 * rather than shown at once, and awards are ignored outside the big-map scene. The waiting panel
 * is created on the first wait and then only toggled, while the award panel is built lazily once
 * and reused. Listeners are added in Awake and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Civil.Const;

public class CommonPopupWindow : SingletonMono<CommonPopupWindow>
{
	/// <summary>
	/// Null until the first server wait creates the panel, so an answer arriving before that is
	/// ignored.
	/// </summary>
	private Transform trPanelWaiting = null;

	UnifyAwardPanel unifyAwardPanel;

	void Awake()
	{
		trPanelWaiting = null;
		
		Messenger.AddListener<C2021_GC_LEVEL_GET_EXP>(RoleEvent.INITIATIVE_LEVEL_UP.ToString(), OnUpdateExp);
		
		Messenger.AddListener<int>(UnifyAwardEvent.UNIFY_AWARD.ToString(), OnUnifyAward);
		
		Messenger.AddListener("waiting_for_server", OnWaitingForServer);
		Messenger.AddListener("answered_by_server_or_cancle_wait", OnAnsweredByServer);
	}
	
	private void OnAnsweredByServer()
	{
		if (trPanelWaiting == null)
			return;
		NGUITools.SetActiveSelf(trPanelWaiting.gameObject, false);
	}
	
	private void OnWaitingForServer()
	{
		if (trPanelWaiting == null)
		{
			// Attaches to the first UI root, creating a fresh UI root when none exists, as
			// showUpgradeLevel also does.
			var parent = (UIRoot.list.Count > 0) ? UIRoot.list[0].gameObject : NGUITools.CreateUI(false).gameObject;
			var go = ResourceLoader.Instantiate("Prefabs/Common/PanelWaiting", parent);
			trPanelWaiting = go.transform;
			// Raised to the next unused panel depth so the waiting panel draws above panels that
			// are already open.
			GameUtils.AdjustDepth(go, UIPanel.nextUnusedDepth);
		}
		else
		{
			NGUITools.SetActiveSelf(trPanelWaiting.gameObject, true);
		}
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<C2021_GC_LEVEL_GET_EXP>(RoleEvent.INITIATIVE_LEVEL_UP.ToString(), OnUpdateExp);
		
		Messenger.RemoveListener<int>(UnifyAwardEvent.UNIFY_AWARD.ToString(), OnUnifyAward);
		
		Messenger.RemoveListener("waiting_for_server", OnWaitingForServer);
		Messenger.RemoveListener("answered_by_server_or_cancle_wait", OnAnsweredByServer);
	}
	
	void OnUnifyAward(int outputId)
	{
		if (ApplicationGlobal.gameController.sceneDefinition != SceneDefinition.sdBigMap)
			return;
		// The award list is built when the queued action runs, so it reads the output totals as
		// they are then, not at message time.
		ActionPriorityList.Add(new ActionPriority(UIPriority.MissionReward,(()=>{GetUnifyAwardListByOutputId(outputId);}), gameObject));
	}

    /// <summary>
    /// Builds the award list from the global OutputTotal. Nonzero currency totals become icon
    /// entries, items become item entries and new cards become hero entries. Each group is sorted
    /// by IconSpriteName, and the groups are joined with heroes first, then items, then icons.
    /// </summary>
    public void GetUnifyAwardListByOutputId(int outputId)
    {

		List<UnifyAwardPanel.UnifyAwardVo> heroList = new List<UnifyAwardPanel.UnifyAwardVo>(); 
		List<UnifyAwardPanel.UnifyAwardVo> ItemList = new List<UnifyAwardPanel.UnifyAwardVo>();
		List<UnifyAwardPanel.UnifyAwardVo> IconList = new List<UnifyAwardPanel.UnifyAwardVo>();
		     
        OutputTotalVO outputTotal = GlobalData.OutputDataMng.OutputTotal;

		UnifyAwardPanel.UnifyAwardVo unifyVo;
		//经验
		if(outputTotal.Exp != 0)
		{
			unifyVo = new UnifyAwardPanel.UnifyAwardVo(0,"900106",outputTotal.Exp+"");
			IconList.Add(unifyVo);
		}

		//金币
		if(outputTotal.Gold != 0)
		{
			unifyVo = new UnifyAwardPanel.UnifyAwardVo(0,"900102",outputTotal.Gold+"");
			IconList.Add(unifyVo);
		}
		//钻石
		if(outputTotal.Diamond != 0)
		{
			unifyVo = new UnifyAwardPanel.UnifyAwardVo(0,"900101",outputTotal.Diamond+"");
			IconList.Add(unifyVo);
		}
		//精魂
		if(outputTotal.Debris != 0)
		{
			unifyVo = new UnifyAwardPanel.UnifyAwardVo(0,"900103",outputTotal.Debris+"");
			IconList.Add(unifyVo);
		}
		//公会币
		if(outputTotal.GangCoin != 0)
		{
			unifyVo = new UnifyAwardPanel.UnifyAwardVo(0,"900107",outputTotal.GangCoin+"");
			IconList.Add(unifyVo);
		}
		//粮草
		if(outputTotal.Ration != 0)
		{
			unifyVo = new UnifyAwardPanel.UnifyAwardVo(0,"900105",outputTotal.Ration+"");
			IconList.Add(unifyVo);
		}
		//道具
        for (int i = 0; i < outputTotal.newItemList.Count; i++)
        {
            ItemVo itemVo = outputTotal.newItemList[i];
			// Item ids of 900000 and up get 0 as the first constructor argument, like the currency
			// entries, while lower ids get 3.
			if(itemVo.itemModelId >= 900000)
			{
				var vo = new UnifyAwardPanel.UnifyAwardVo(0,itemVo.itemModelId.ToString(),itemVo.numb.ToString());
				ItemList.Add(vo);
			}
			else
			{
				var vo = new UnifyAwardPanel.UnifyAwardVo(3,itemVo.itemModelId.ToString(),itemVo.numb.ToString());
				ItemList.Add(vo);
			}
        }
	     //碎片
		for(int i = 0;i < outputTotal.newCardList.Count;i++)
		{
			var fragmentVo = outputTotal.newCardList[i];
			// Every card entry gets a count of 1 and carries its quality as a fourth argument.
			var vo = new UnifyAwardPanel.UnifyAwardVo(1,fragmentVo.CardModelId.ToString(),1+"",fragmentVo.CardQuality.ToString());
			heroList.Add(vo);

		}
		IconList =  IconList.OrderBy(vo => vo.IconSpriteName).ToList();
		
		heroList =  heroList.OrderBy(vo=>vo.IconSpriteName).ToList();
		ItemList=  ItemList.OrderBy(vo => vo.IconSpriteName).ToList();
		
		// ToList copies heroList, so the AddRange calls build a new combined list.
		List<UnifyAwardPanel.UnifyAwardVo> list = heroList.ToList();
		list.AddRange(ItemList);
		list.AddRange(IconList);
		AwardPanel.Show(list);
	}
	
	public UnifyAwardPanel AwardPanel 
	{
		get
		{
			// Built once on first access and attached under the ModalWindow35000 layer root; later
			// calls reuse the same panel.
			if (unifyAwardPanel == null)
			{
				unifyAwardPanel = WindowLayer.Builder<UnifyAwardPanel>("UI/UnifyAward/UnifyAwardPanel", WindowLayerDefinition.ModalWindow35000);
				GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.ModalWindow35000), unifyAwardPanel.gameObject );
			}
			return unifyAwardPanel;
		}
	}
	
	public void OnUpdateExp(C2021_GC_LEVEL_GET_EXP data)
	{
		// Only an upgrade flag of exactly 1 queues the popup; any other value is ignored.
		bool isUpgrade = data.upgrade == 1;
		if (!isUpgrade)
		{
			return;
		}
		
		ActionPriorityList.Add(new ActionPriority(UIPriority.RoleLevelup, () =>
		{
			AudioManager.Play(AudioEnum.Audio_Upgrade_Person);
			showUpgradeLevel(data.level);
		}, gameObject));
	}
	
	private void showUpgradeLevel(int level)
	{
		GameObject parent = null;
		if (UIRoot.list.Count > 0)
		{
			parent = UIRoot.list[0].gameObject;
		}
		else
		{
			parent = NGUITools.CreateUI(false).gameObject;
		}
		
		string assetName = System.IO.Path.GetFileNameWithoutExtension("Prefabs/Common/LevelUpgrade");
		GameObject go = ResourceLoader.Instantiate("Prefabs/Common/LevelUpgrade", parent);
		// The prefab must carry an UpgradeLevelEffect, which receives the new level.
		go.GetComponent<UpgradeLevelEffect>().value = level;
		GameUtils.AdjustDepth(go, UIPanel.nextUnusedDepth);
	}
}

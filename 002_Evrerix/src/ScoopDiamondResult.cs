/*
 * Drives a result window for the scoop-diamond mode. Awake looks up the child widgets and fills
 * the labels from GlobalData.ScoopDiamondVo and the output data. It then subscribes, so each
 * SCOOP_SINGLE_RESULT broadcast repeats that refresh through ShowResult, the one path shared by
 * the first display and every later update, and OnDestroy removes the subscription. Clicking the
 * background plays a sound, asks GameController to enter the big-map scene and broadcasts
 * INSTANCE_RESULT_CLOSE.
 */
using UnityEngine;
using Civil;
using Civil.Data;
using System.Collections.Generic;
using CommonConfig;

public class ScoopDiamondResult : MonoBehaviour
{
    private GameObject win;
    private GameObject effectParent;
    private GameObject sweepItemPref; //-物品预设
    private GameObject itemOutObj;//-物品产出
    private GameObject bg;
    private UIGrid itemOutGrid;
    private UILabel labelBack;
    private UILabel labeMyharm;
    private UILabel labelReward;
    private UILabel labelBlood;
    private UILabel harmValue;
    private UILabel bloodValue;
    private UILabel labelNum;
    private List<GameObject> itemGO;
    private List<ScoopItem> item;
	void Awake()
	{
		// InitUI must run first because ShowResult writes into the labels and effect parent it
		// looks up. Calling ShowResult before subscribing means the first display does not wait
		// for a broadcast.
		InitUI();
		ShowResult();
		InitEvent();
	}

	void InitEvent()
	{
		// ShowResult takes no parameters, so it fits Messenger's parameterless listener.
		// RemoveEvent must pass the same key and delegate for the removal to match.
		Messenger.AddListener (ScoopDiamondEvent.SCOOP_SINGLE_RESULT.ToString (), ShowResult);
	}

	void RemoveEvent()
	{
		Messenger.RemoveListener (ScoopDiamondEvent.SCOOP_SINGLE_RESULT.ToString (), ShowResult);
	}

	void OnDestroy()
	{
		RemoveEvent ();
	}

	void InitUI()
	{
		win = transform.Find("Win").gameObject;
		effectParent = transform.Find ("ResultGo/EffectContainer").gameObject;
		sweepItemPref = transform.Find ("ResultGo/Reward/Item").gameObject;
		itemOutObj = transform.FindChild ("ResultGo/Reward/Grid").gameObject;
		itemOutGrid = itemOutObj.GetComponent<UIGrid> ();
		bg = transform.Find ("bg").gameObject;
		labeMyharm = transform.Find ("Win/Labe_myharm").GetComponent<UILabel> ();
		labelReward = transform.Find ("Win/Label_reward").GetComponent<UILabel> ();
		labelBlood = transform.Find ("Win/Label_blood").GetComponent<UILabel> ();
		harmValue = transform.Find ("Win/Label_harm_value").GetComponent<UILabel> ();
		bloodValue = transform.Find ("Win/Label_blood_value").GetComponent<UILabel> ();
		labelNum = transform.Find ("Sprite_kuang/Label_num").GetComponent<UILabel> ();
		labeMyharm.text = LS.Str ("scoopdiamond_harm");
		labelReward.text = LS.Str ("scoopdiamond_reward");
		labelBlood.text = LS.Str ("scoopdiamond_blood");
		labelBack = transform.FindChild ("ResultGo/Label_Back").GetComponent<UILabel> ();
		labelBack.text = LS.Str ("result_labelback");
		// += adds this handler to any already on the listener instead of replacing them.
		UIEventListener.Get (bg.gameObject).onClick += CloseForm;
	}

	void ShowResult()
	{
		PlayerEffect();
		updateNum ();
		CreateItemShow ();
	}
	void updateNum()
	{
		harmValue.text = GlobalData.ScoopDiamondVo.Harm.ToString();
		// Percentage is shown as it is with a "%" suffix, so 37 becomes "37%"; no scaling happens
		// here.
		bloodValue.text = GlobalData.ScoopDiamondVo.Percentage.ToString() + "%";
	}
	void CreateItemShow()
	{
		// item also serves as the first-call flag. It is null on the first ShowResult, so the
		// lists are created; on later calls the objects created before are destroyed and both
		// lists emptied.
		if (item == null) 
		{
			itemGO = new List<GameObject> ();
			item = new List<ScoopItem> ();
		} else 
		{
            for (int i = 0; i < itemGO.Count; i++)
            {
                UnityEngine.GameObject.Destroy(itemGO[i]);//先移除掉所有之前有的东西
            }
			itemGO.Clear ();
			item.Clear ();
		}
			OutputTotalVO outputTotal = GlobalData.OutputDataMng.OutputTotal;
			// The count label changes only when output data exists with a non-zero Source, and it
			// then reads the first entry of newItemList, which must hold at least one entry.
			// Otherwise the label keeps its previous text.
			if (outputTotal!=null&&outputTotal.Source!=0 )
			{
				labelNum.text = outputTotal.newItemList [0].numb.ToString ();
			}
		itemOutGrid.Reposition ();
	}
	void PlayerEffect ()
	{
		string EffectPath  = "Effect_jiesuan";
		// Each ShowResult call instantiates a new copy of the effect under effectParent, and the
		// returned object is not kept.
		GameObject Effect = ResourceLoader.Instantiate (ResPath.EffectsPath + EffectPath, effectParent);

	}


	void CloseForm(GameObject go)
	{
        AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
        // The scene change is requested before the close broadcast, so listeners of
        // INSTANCE_RESULT_CLOSE run after EnterScene has been called.
        GameController.Instance.EnterScene(SceneDefinition.sdBigMap);
		Close ();
	}
	void Close()
	{
		Messenger.Broadcast (GameEvent.INSTANCE_RESULT_CLOSE.ToString());
	}
}

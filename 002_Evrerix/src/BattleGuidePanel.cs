/*
 * Runs a battle tutorial as a queue of JSON steps kept per guide id. Show parses a JSON array into
 * that guide's queue and, after a half-second wait, ParseActions dequeues one step, picks the
 * action component registered under its "action" value and runs it. Each action calls OnStepFinish
 * when its step ends, which either dequeues the next step or calls Done once the queue is empty;
 * Done drops the queue and broadcasts the end events. LockeOp and UnLockeOp keep a nonnegative
 * counter mirrored into GlobalData.SceneVo.HasBattleGuide, and the Show* methods create overlay
 * effects from prefabs on first use and reuse them.
 */
using SimpleJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class BattleGuidePanel : WindowLayerBase
{
	private delegate void GuideActionDelegate(int guideId, JsonObject jsonObject);

	private const string USE_CARD = "card";

	private const string SHOW_DIALOGUE = "dialogue";

	private const string USE_SKILL = "skill";

	private const string TIP_DIALOG = "tipDialog";

	private const string SELECT_TROOP = "selectTroop";

	private TrackEffect trackEffect;

	private CircleMaskEffect circleMaskEffect;

	private TipDialogGuide tipDialogGuid;

	private SelectRectEffect selectRectEffect;

	/// <summary>
	/// Maps a step's "action" string to the single component that runs it; ParseActions indexes it,
	/// so Initialize has to run before any guide is shown.
	/// </summary>
	private Dictionary<string, BasicAction> actionsRef;

	/// <summary>
	/// Pending steps per guide id, each a JsonObject from the guide JSON; a queue is created on the
	/// first Show for an id and removed in Done.
	/// </summary>
	private Dictionary<int, Queue> guideData = new Dictionary<int, Queue>();

	/// <summary>
	/// Nesting count of lock requests; HasBattleGuide stays true while it is above zero, so two
	/// LockeOp calls need two UnLockeOp calls before the flag clears.
	/// </summary>
	private int lockeCount;

	private static Dictionary<string, int> mi;

	public BattleGuidePanel()
	{
	}

	public override void Initialize()
	{
		trackEffect = gameObject.AddComponent<TrackEffect>();
		// The keys here must equal the "action" values in the guide JSON, since ParseActions looks
		// the component up by that string.
		actionsRef = new Dictionary<string, BasicAction>();
		actionsRef.Add("card", AddActionComponent<UseCardAction>());
		actionsRef.Add("dialogue", AddActionComponent<ShowDialogAction>());
		actionsRef.Add("skill", AddActionComponent<UseSkillAction>());
		actionsRef.Add("tipDialog", AddActionComponent<TipDiaLogGuideAction>());
		actionsRef.Add("selectTroop", AddActionComponent<SelectTroopAction>());
	}

	public override void Dispose()
	{
	}

	/// <summary>
	/// Reuses a component of type T already on this GameObject or adds one, then points its finish
	/// callback back at this panel, so each step kind has one instance shared by all guides.
	/// </summary>
	private BasicAction AddActionComponent<T>() where T : BasicAction
	{
		BasicAction basicAction = (BasicAction)gameObject.GetComponent<T>();
		if (null == basicAction)
		{
			basicAction = (BasicAction)gameObject.AddComponent<T>();
		}
		basicAction.OnStepFinish = OnStepFinish;
		return basicAction;
	}

	/// <summary>
	/// Continues the same guide with its next queued step, or finishes it when none remain; ids
	/// with no queue are ignored.
	/// </summary>
	private void OnStepFinish(int guideId, int stepIndex)
	{
		Queue guideDataById = GetGuideDataById(guideId);
		if (null != guideDataById)
		{
			if (guideDataById.Count > 0)
			{
				ParseActions(guideId);
			}
			else
			{
				Done(guideId);
			}
		}
	}

	private void Done(int guideId)
	{
		// Guide id 0 is never finished here, so its queue stays and no end events are sent for it.
		if (0 != guideId)
		{
			RemoveGuideDataById(guideId);
			Messenger.Broadcast(BattleEvent.BATTLE_GUIDE_END.ToString());
			GlobalData.SceneVo.isBattleGuid = false;
			Messenger.Broadcast("guide_action_done", guideId);
		}
	}

	public void Show(int guideId, string guideInfoJson)
	{
		// Null or empty JSON does nothing; the root must be a JSON array of step objects,
		// otherwise the cast below throws.
		if (guideInfoJson != null && !guideInfoJson.Equals(string.Empty))
		{
			GlobalData.SceneVo.isBattleGuid = true;
			Queue guideDataById = GetGuideDataById(guideId);
			if (null == guideDataById)
			{
				guideDataById = new Queue();
				guideData.Add(guideId, guideDataById);
			}
			// Clearing means a second Show for a running guide restarts it from the new step list.
			guideDataById.Clear();
			JsonArray jsonArray = (JsonArray) SimpleJson.SimpleJson.DeserializeObject(guideInfoJson);
			for (int i = 0; i < jsonArray.Count; i++)
			{
				guideDataById.Enqueue(jsonArray[i]);
			}
			// The first step starts after 0.5 s; the wait coroutine holds the operation lock
			// meanwhile.
			StartCoroutine(ParseActions(0.5f, guideId));
		}
	}

	public void LockeOp()
	{
		lockeCount++;
		GlobalData.SceneVo.HasBattleGuide = (lockeCount > 0);
	}

	public void UnLockeOp()
	{
		lockeCount--;
		// Clamp at zero so an extra unlock cannot leave the counter negative, e.g. 0 → -1 → 0, and
		// the next LockeOp then raises the flag again.
		lockeCount = ((lockeCount >= 0) ? lockeCount : 0);
		GlobalData.SceneVo.HasBattleGuide = (lockeCount > 0);
	}

	private Queue GetGuideDataById(int guideId)
	{
		if (guideData.ContainsKey(guideId))
		{
			return guideData[guideId];
		}
		return null;
	}

	private void RemoveGuideDataById(int guideId)
	{
		guideData.Remove(guideId);
	}

	/// <summary>
	/// The lock is held only for the delay, so HasBattleGuide is true between Show and the first
	/// step.
	/// </summary>
	private IEnumerator ParseActions(float waitTime, int guideId)
	{
		LockeOp();
		yield return new WaitForSeconds(waitTime);
		UnLockeOp();
		ParseActions(guideId);
	}

	/// <summary>
	/// Dequeues exactly one step and runs it; the rest wait for OnStepFinish. A missing or empty
	/// queue ends the guide instead.
	/// </summary>
	private void ParseActions(int guideId)
	{
		Queue guideDataById = GetGuideDataById(guideId);
		if (null != guideDataById && guideDataById.Count > 0)
		{
			JsonObject jsonObject = (JsonObject)guideDataById.Dequeue();
			BasicAction action = actionsRef[jsonObject["action"].ToString()];
			if (null != action)
			{
				RunGuidAction(jsonObject["action"].ToString(), action, guideId, jsonObject);
			}
		}
		else
		{
			Done(guideId);
		}
	}

	/// <summary>
	/// Every step broadcasts BATTLE_GUIDE_START before running; dialogue steps also send
	/// BATTLE_SHOW_DIALOG_START, which ShowDialogAction pairs with BATTLE_SHOW_DIALOG_END in its
	/// OnDone.
	/// </summary>
	private void RunGuidAction(string actionName, BasicAction action, int guideId, JsonObject actionData)
	{
		Messenger.Broadcast(BattleEvent.BATTLE_GUIDE_START.ToString());
		if (actionName == "dialogue")
		{
			Messenger.Broadcast(BattleEvent.BATTLE_SHOW_DIALOG_START.ToString());
		}
		action.Run(guideId, actionData);
	}

	/// <summary>
	/// Linear search of SceneManager.Instance.DO for the first puppet whose VO.BaseId matches, null
	/// if none; unlike SelectTroopAction.FindTroop it does not check side or whether the puppet is
	/// alive.
	/// </summary>
	public static Puppet GetPlayer(int TroopBaseId)
	{
		List<Puppet> dO = SceneManager.Instance.DO;
		for (int i = 0; i < dO.Count; i++)
		{
			Puppet result = dO[i];
			if (dO[i].VO.BaseId == TroopBaseId)
			{
				return result;
			}
		}
		return null;
	}

	public void ShowTrackEffect(Vector3 start, Vector3 end, Vector2 size, bool loop = true)
	{
		trackEffect.Play(start, end, size, loop);
	}

	/// <summary>
	/// Each overlay is null-checked because the mask, tip and select effects are only created on
	/// first use.
	/// </summary>
	public void HidAllEffect()
	{
		if (null != trackEffect)
		{
			trackEffect.Stop();
		}
		if (null != circleMaskEffect)
		{
			circleMaskEffect.Hide();
		}
		if (null != tipDialogGuid)
		{
			tipDialogGuid.Hide();
		}
		if (null != selectRectEffect)
		{
			selectRectEffect.Hid();
		}
	}

	/// <summary>
	/// Both holes are always set; a size below 1 becomes texture scale 500 in
	/// CircleMaskEffect.getScale.
	/// </summary>
	public CircleMaskEffect ShowCircleMaskEffect(Vector2 pos1, Vector2 size1, Vector2 pos2, Vector2 size2)
	{
		if (null == circleMaskEffect)
		{
			GameObject gameObject = LoadAddGuideLayer("Prefabs/BattleGuid/BattleGuidMask");
			gameObject.transform.parent = base.transform;
			circleMaskEffect = gameObject.AddComponent<CircleMaskEffect>();
		}
		circleMaskEffect.Show(1, pos1, size1);
		circleMaskEffect.Show(2, pos2, size2);
		return circleMaskEffect;
	}

	/// <summary>
	/// The prefab is instantiated once; later calls only move the frame and change its text.
	/// </summary>
	public SelectRectEffect ShowSelectRectEffect(Vector3 pos, Vector2 size, string talkStr, bool isLeft)
	{
		if (null == selectRectEffect)
		{
			GameObject gameObject = LoadAddGuideLayer("Prefabs/BattleGuid/BattleGuidSelected");
			selectRectEffect = gameObject.AddComponent<SelectRectEffect>();
		}
		selectRectEffect.Show(pos, size, talkStr, isLeft);
		return selectRectEffect;
	}

	/// <summary>
	/// The prefab is instantiated once; later calls only move the tip and change its text.
	/// </summary>
	public TipDialogGuide ShowTipDialogGuide(Vector2 pos, string content, bool isLeft)
	{
		if (tipDialogGuid == null)
		{
			GameObject gameObject = LoadAddGuideLayer("Prefabs/BattleGuid/BattleGuidDailog");
			tipDialogGuid = gameObject.AddComponent<TipDialogGuide>();
		}
		tipDialogGuid.Show(pos, content, isLeft);
		return tipDialogGuid;
	}

	/// <summary>
	/// Instantiates a prefab under this panel at its local origin with unit scale, so overlays
	/// follow the panel's transform.
	/// </summary>
	private GameObject LoadAddGuideLayer(string path)
	{
		GameObject gameObject = ResourceLoader.Instantiate(path);
		gameObject.transform.parent = base.transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		return gameObject;
	}
}

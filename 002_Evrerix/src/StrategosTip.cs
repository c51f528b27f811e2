/*
 * Red-dot badge for the Strategos feature. It listens for the equip-back, "ClickSkill" and
 * "strategos_update_tip" messages and shows goHint when any of several checks passes, but only
 * once the feature is open. OnDestroy removes the listeners added in Awake using the same
 * handlers.
 */
using Assets.Scripts.Game;
using Civil.Data;
using Civil.Data.Strategos;

/// <summary>
/// Description: 谋策小红点
/// </summary>
public class StrategosTip : BaseRedTips
{
	protected override void Awake ()
	{
		base.Awake ();
		Messenger.AddListener<int> (PlayerEvent.EquipPlayerBack.ToString (), onCheckTip);
		Messenger.AddListener ("ClickSkill", OnUpdateRedTips);
        Messenger.AddListener("strategos_update_tip", OnUpdateRedTips);
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		Messenger.RemoveListener<int> (PlayerEvent.EquipPlayerBack.ToString (), onCheckTip);
		Messenger.RemoveListener ("ClickSkill", OnUpdateRedTips);
        Messenger.RemoveListener("strategos_update_tip", OnUpdateRedTips);
	}

	protected override void OnUpdateRedTips ()
	{
		NGUITools.SetActive (goHint, CheckStrategosTip ());
	}
	
	/// <summary>
	/// 谋策系统相关小红点
	/// </summary>
	private bool CheckStrategosTip ()
	{
		// isOpen latches: once the function has been open, later checks skip the lookup.
		isOpen = isOpen || GlobalData.FunctionOpenVO.GetState (EFunctions.Strategos);
		if (!isOpen) {
			return false;
		}
		//谋策
		if (CheckStrategos ()) {
			return true;
		}
		//谋策阶级
		if (CheckStrategosLevel ()) {
			return true;
		}
		//谋策升星
		if (GlobalData.Strategosvo.isTipShow (0)) {
			return true;
		}
		return false;
	}
	
	private bool CheckStrategosLevel ()
	{
        if (!GlobalData.FunctionOpenVO.GetState(EFunctions.StrategosLevel)) {
			return false;
		}
		if (GlobalData.Strategosvo.IsShoStrategosLv (0)) {
			return true;
		}
		return false;
	}
	
	//检查谋策相关
	private bool CheckStrategos ()
	{
		// Called before the scan; its return value is not used.
		GlobalData.Strategosvo.StrategosSkillIsTip ();
		var dic = GlobalData.Strategosvo.StrategosDictionary;
		foreach (var item in dic) {
			StrategosItemVO vo = item.Value as StrategosItemVO;
			//有没有需求物品
			if (GlobalData.Strategosvo.IsStrategosItemNeed (vo)) {
				return true;
			}
			//升级技能
			if (vo.HasNow && CanUpdateSkill (vo)) {
				return true;
			}
		}
		return false;
	}
	 
	/// <summary>
	/// 谋策技能提示
	/// </summary>
	private bool CanUpdateSkill (StrategosItemVO strategosVo)
	{
		// Skill hints also require the StrategosSoul function to be open.
		if (!GlobalData.FunctionOpenVO.GetState (EFunctions.StrategosSoul)) {
			return false;
		}
		var list = strategosVo.GetSkillList ();
		StrategosSkillHoleVO skillVO;
		for (int i = 0, max = list.Count; i < max; i++) {
			skillVO = list [i] as StrategosSkillHoleVO;
			// A single hole flagged isTip is enough to show the badge.
			if (skillVO.isTip) { 
				return true;
			}
		}
		return false;
	}
	
}

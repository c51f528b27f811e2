/*
 * Displays a general's 3D model in a window. When the model resource finishes loading, it attaches
 * a GeneralAnimationController to the model's Animator and starts the idle animation for Modelid.
 * It also tracks the audio clip id tied to the model so a new clip can replace the old one.
 */
using Assets.Scripts.Game.Model;
using Assets.Scripts.Game.Services.Assets;
using Assets.Scripts.Game.CopyScene;
using Assets.Scripts.Game.UI.BossInfo.Model;
using Assets.Scripts.Game.Activity.TimeBoss;
using Civil.Modles;
using Assets.Scripts.utils;
using Civil.Const;
using UnityEngine;

/// <summary>
/// Description: 星将模型管理
/// </summary>
public class StrategosWindowModel : ReplaceWindowModel
{
	private Animator animator;
	private GeneralAnimationController _controller;
	private int currentAudionId;// 播放中的音频id

	public int Modelid;//将领模型id
	/// <summary>
	/// 模型加载完成回调
	/// </summary>
	protected override void CallbackModelResourceComplete (Object gameobject)
	{
		base.CallbackModelResourceComplete (gameobject);
		// A model without an Animator leaves _controller null, and PlayAnimation then does
		// nothing.
		animator = modeHolder.GetComponentInChildren<Animator> ();
		if (animator != null) {
			_controller = animator.gameObject.AddMissingComponent<GeneralAnimationController> ();
		}
		// Modelid must be set before loading finishes, because it selects the idle animation.
		PlayAnimation (Modelid, GeneralState.ST_IDLE);
	}

	/// <summary>
	/// 播放动画
	/// </summary>
	/// <param name="GeneralModelId">将领模型id</param>
	/// <param name="state">将领动画状态</param>
	public void PlayAnimation (int GeneralModelId, GeneralState state)
	{
		if (_controller != null) {
			_controller.PlayAnimation (state, GeneralModelId);
		}
	}
 
	/// <summary>
	/// 停止当前音频并记录新的音频id
	/// </summary>
	/// <param name="audionId">资源ID</param>
	public void OnPlayModel (int audionId)
	{
		// A repeated id is ignored so the clip is not restarted. Otherwise the method only stops
		// the old clip and records the new id; starting playback is left to the caller.
		if (currentAudionId == audionId) {//重复点击就不用重复播放
			return;
		}
		AudioManager.Stop (currentAudionId.ToString ());
		currentAudionId = audionId;
	}
}

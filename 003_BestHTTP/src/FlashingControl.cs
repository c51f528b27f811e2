/*
 * While flashing is on, repeatedly tweens the object's alpha. The isFlashing flag turns repeated
 * Start or Stop calls into no-ops, so InvokeRepeating is never scheduled twice.
 */
using UnityEngine;

/// <summary>
/// 跑马灯效果
/// </summary>
public class FlashingControl : MonoBehaviour
{
	private float to;
	public float flashingDelay = 0.2f;
	public float flashingFrequency = 0.2f;
	public float dtime = 0.1f;
	
	private bool isFlashing;
	
	public void StartFlashing()
	{
		if (isFlashing)
		{
			return;
		}
		isFlashing = true;
		InvokeRepeating("OnFinish", flashingDelay, flashingFrequency);
	}
	
	public void StopFlashing()
	{
		if (!isFlashing)
		{
			return;
		}
		isFlashing = false;
		CancelInvoke("OnFinish");
	}
	
	void OnFinish()
	{
		TweenAlpha.Begin(gameObject, dtime, to);
		// `to` starts at 0, so the first tween fades to 0, and later targets alternate 0.2, 1,
		// 0.2, 1 and so on.
		to = to == 0.2f ? 1 : 0.2f;
	}
}

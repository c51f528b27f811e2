/*
 * A singleton MonoBehaviour that hosts coroutines for timed effects and delayed callbacks. It also
 * provides a shared click throttle and NGUI depth shifting.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameBehaviourUtils : SingletonMono<GameBehaviourUtils>
{
	// 缩放比
	private float widthScale;
	private float heightScale;
	private Vector3 offset = new Vector3(0, 180, -1000);
	public override void Initialize()
	{

	}
	
	/// <summary>
	/// The effect object is destroyed after `delay` seconds, but the callback always runs after a
	/// fixed 1 second, whatever `delay` is.
	/// </summary>
	public void PlayEffect(string path, Transform parentTransform, float delay, Action action = null)
	{
		GameObject go = ResourceLoader.Instantiate(path,parentTransform);
		Destroy(go.gameObject, delay);
		if (action != null)
		{
			StartCoroutine(InvokeAction(action, 1));
		}
	}
	
	public void DelayAction(Action action, float time)
	{
		if (action != null)
		{
			StartCoroutine (InvokeAction(action, time));
		}
	}
	
	IEnumerator InvokeAction(Action action, float time)
	{
		yield return new WaitForSeconds(time);
		action();
	}
	
	/// <summary>
	/// Time of the last accepted click, shared by every caller of CheckBtnIsClick.
	/// </summary>
	float time;
	/// <summary>
	/// Accepts a click and records the time only if at least delayTime seconds have passed since
	/// the last accepted one. With delayTime 0.5, clicks at 10.0 and 10.3 give true then false.
	/// Because `time` starts at 0, calls earlier than delayTime seconds into play return false.
	/// </summary>
	public bool CheckBtnIsClick(float delayTime)
	{
		if (Time.time - time < delayTime)
		{
			return false;
		}
		
		time = Time.time;
		return true;
	}
	
	/// <summary>
	/// Shifts the depth of every active UIWidget on go and its children by add; a negative add
	/// lowers them.
	/// </summary>
	public void UpdateButtonDepth(GameObject go, int add)
	{
		UIWidget[] uiWidget = go.transform.GetComponentsInChildren<UIWidget>();
		for (int i = 0, max = uiWidget.Length; i < max; ++i)
		{
			uiWidget[i].depth += add;
		}
	}
}

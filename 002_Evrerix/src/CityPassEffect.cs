/*
 * Shows the city-cleared effect window: Initialize caches children and starts hidden; Play shows
 * it, builds the effect prefab on first use and reuses it later, restarts the alpha tween on each
 * listed child, then Hide waits 1.8 s, hides the window, clears the UIPriorityManager busy flag
 * and runs the callback.
 */
using UnityEngine;
using System.Collections;

public class CityPassEffect :WindowLayerBase
{
	private GameObject sprite;
	private GameObject label;
	private GameObject trans_UIdtgxchengchi01s;

	public override void Initialize()
	{
		sprite = transform.FindChild("Sprite").gameObject;
		label = transform.FindChild("Label").gameObject;
		
		gameObject.SetActive(false);
	}
	
	public override void Dispose ()
	{
		
	}
	
	public void Play(System.Action callAction)
	{
		
		
		gameObject.SetActive(true);
		
		if(trans_UIdtgxchengchi01s == null)
		{
			trans_UIdtgxchengchi01s = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIchengshitongguan", gameObject);
		}
		NGUITools.SetActive(trans_UIdtgxchengchi01s,true);

		string[] fontStrs = {"cheng","shi","tong","guan"};
		for(int i=0;i<fontStrs.Length;i++)
		{
			Transform fontTran = trans_UIdtgxchengchi01s.transform.Find("zi/" + fontStrs[i]);
			// Missing children or tweens are skipped, so only that child's fade is lost.
			if(fontTran == null)
			{
				continue;
			}
			TweenAlpha tweenScale = fontTran.GetComponent<TweenAlpha>();
			if(tweenScale == null)
			{
				continue;
			}
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
		}
		
		StartCoroutine(Hide(callAction));
	}

	private IEnumerator Hide(System.Action callAction)
	{
		yield return new WaitForSeconds(1.8f);
		gameObject.SetActive(false);
		SingletonMono<UIPriorityManager>.Instance.busy = false;
		if(callAction != null){
			callAction();
		}
	}
}

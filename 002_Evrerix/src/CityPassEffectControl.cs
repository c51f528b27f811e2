/*
 * Queues the city-pass effect through ActionPriorityList at OpenCity priority; when the action
 * runs, the effect plays only if the city system is initialized and PassCity is flagged as just
 * passed, and every path ends in HideAndReset, which clears the busy flag.
 */
using UnityEngine;
using System.Collections;
using Civil.Data;

public class CityPassEffectControl :WindowControl
{
	CityPassEffect passEffect;
	
	public override void Initialize()
	{

	}

	public void Play(Transform trans)
	{
		ActionPriorityList.Add(new ActionPriority(UIPriority.OpenCity, () => {
			if(GlobalData.CitySystemVo.IsInit){
				StartCoroutine(OnPassCity(trans));
			}else{
				HideAndReset();	
			}
		}));
	}
	
	private IEnumerator OnPassCity(Transform arg1)
	{
		yield return new WaitForSeconds(0.2f);
		CitySystemItemVo city = GlobalData.CitySystemVo.PassCity;
		if(city != null && city.isJustPass){
			// Clearing the flag first makes each pass play the effect once, even if Play is queued
			// again.
			city.isJustPass = false;
			yield return new WaitForSeconds(0.5f);
			
			AudioManager.Play(AudioEnum.Audio_City_Pass);
			
			// The effect window is built and initialized only on first use, under the CITY_PASS
			// layer root.
			if(passEffect == null){
				passEffect = WindowLayer.Builder<CityPassEffect>("UI/CitySystem/CityPass/CityPassEffect", WindowLayerDefinition.CITY_PASS);
				GameObjectUtility.AddGameObject(LayerHolder.GetLayerRootObject(WindowLayerDefinition.CITY_PASS), passEffect.gameObject);
				passEffect.Initialize();			
			}
			
			passEffect.Play(HideAndReset);
		}else{
			HideAndReset();	
		}
	}

	private void HideAndReset()
	{
		SingletonMono<UIPriorityManager>.Instance.busy = false;
		Object.Destroy(passEffect);
	}

	public override void Dispose()
	{
		if(passEffect != null){
			Object.Destroy(passEffect);
		}
	}
}

/*
 * Shows the outcome of a city attack as a win or loss effect, then closes itself. `OnEnable` picks
 * up a result waiting in `GlobalData.CitySystemVo.GC_PUSH_CITY_ATTACK`, and `ShowPanel` can also
 * be called directly. `PlayEffect` shows the matching effect, clears the pending result and waits
 * `timer` seconds. `OnHide` then hides every effect, releases the UI priority busy flag and closes
 * the dialog.
 */
using System.Collections;
using UnityEngine;

public class CityWarResultPanel : JallavanDialogBase
{
	/// <summary>
	/// How many seconds the result effect stays on screen before `OnHide` runs.
	/// </summary>
	private float timer = 2f;

	private GameObject trans_effect;

	private Transform trans_UIdtgcshibai;

	private Transform trans_UIdtgxchengchi01s;

	protected override void OnEnable()
	{
		base.OnEnable();
		if (GlobalData.CitySystemVo.GC_PUSH_CITY_ATTACK != null)
		{
			ShowPanel(GlobalData.CitySystemVo.GC_PUSH_CITY_ATTACK);
		}
	}

	protected override void Initialize()
	{
		base.Initialize();
		trans_effect = (Find("Effect") as GameObject);
		NGUITools.SetActive(trans_effect.gameObject, false);
	}

	public void ShowPanel(C3036_GC_PUSH_CITY_ATTACK data)
	{
		NGUITools.SetActive(base.gameObject, true);
		NGUITools.SetActive(trans_effect.gameObject, false);
		StartCoroutine(PlayEffect(data));
	}

	private IEnumerator PlayEffect(C3036_GC_PUSH_CITY_ATTACK data)
	{
		if (data == null)
		{
			yield break;
		}
		NGUITools.SetActive(trans_effect.gameObject, true);
		// `isWin == 0` is treated as a loss. Any other value is a win, which also plays a sound
		// and broadcasts a banner change for `data.cityId`.
		if (data.isWin == 0)
		{
			if (trans_UIdtgcshibai == null)
			{
				// Each result effect is instantiated under the "Effect" node the first time it is
				// needed, then reactivated on later results.
				trans_UIdtgcshibai = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIdtgcshibai", trans_effect.gameObject).transform;
			}
			NGUITools.SetActive(trans_UIdtgcshibai.gameObject, true);
		}
		else
		{
			AudioManager.Play(AudioEnum.Audio_City_Pass);
			if (trans_UIdtgxchengchi01s == null)
			{
				trans_UIdtgxchengchi01s = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIdtgxchengchi01", trans_effect.gameObject).transform;
			}
			NGUITools.SetActive(trans_UIdtgxchengchi01s.gameObject, true);
			Messenger.Broadcast(CityWarEvent.CHANGE_CITY_BANNER.ToString(), data.cityId, true);
		}
		// The pending result is cleared so the next `OnEnable` does not replay the same outcome.
		GlobalData.CitySystemVo.GC_PUSH_CITY_ATTACK = null;
		yield return new WaitForSeconds(timer);
		OnHide();
	}

	public void OnHide()
	{
		if (trans_UIdtgcshibai != null)
		{
			NGUITools.SetActive(trans_UIdtgcshibai.gameObject, false);
		}
		if (trans_UIdtgxchengchi01s != null)
		{
			NGUITools.SetActive(trans_UIdtgxchengchi01s.gameObject, false);
		}
		if (trans_effect != null)
		{
			NGUITools.SetActive(trans_effect.gameObject, false);
		}
		// Clears the `UIPriorityManager` busy flag before closing.
		SingletonMono<UIPriorityManager>.Instance.busy = false;
		Close();
	}

	protected override void Dispose()
	{
	}
}

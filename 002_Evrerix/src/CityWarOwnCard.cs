/*
 * Wraps a card's transform so that taps on it reach the owner as callbacks carrying the card's
 * `CardModelId`, with a sound played first. It can also show a decorative effect that is created
 * only once.
 */
using UnityEngine;

public class CityWarOwnCard : CityWarCard
{
	private Transform trans_UIzqpeizhi01;

	public System.Action<int, Transform> OnClickAction;

	public System.Action<bool, int> OnPressAction;

	public CityWarOwnCard(Transform trans)
		: base(trans)
	{
		// Assigning with `=` replaces any click or press handler already on this object, so the
		// card owns both events.
		UIEventListener.Get(transform.gameObject).onClick = OnClickGo;
		UIEventListener.Get(transform.gameObject).onPress = OnPressGo;
	}

	private void OnPressGo(GameObject go, bool state)
	{
		AudioManager.Play(AudioEnum.Audio_Tips_Window);
		OnPressAction(state, CardModelId);
	}

	private void OnClickGo(GameObject go)
	{
		AudioManager.Play(AudioEnum.Audio_Button_Click);
		if (OnClickAction != null)
		{
			// The transform is passed along with the id so the receiver can position UI relative
			// to the tapped card.
			OnClickAction(CardModelId, transform);
		}
	}

	public void ShowEffect()
	{
		// The effect is instantiated as a child of the card on the first call only. Later calls
		// just reactivate the same instance.
		if (trans_UIzqpeizhi01 == null)
		{
			trans_UIzqpeizhi01 = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIzqpeizhi01", transform.gameObject).transform;
			EffectController effectController = trans_UIzqpeizhi01.gameObject.AddComponent<EffectController>();
			effectController.timer = 1f;
		}
		NGUITools.SetActive(trans_UIzqpeizhi01.gameObject, true);
	}
}

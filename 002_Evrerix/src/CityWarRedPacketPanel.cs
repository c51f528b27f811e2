/*
 * Runs the red-packet reward dialog. Each time the dialog is enabled, its scale is tweened in two
 * stages: it grows past full size, then settles back. `ShowPanel` fills the title, honour text and
 * award icon from a server message, and needs `Initialize` to have resolved the widgets first.
 * Pressing the open button hides the button, spawns an effect and slides the top flap off screen.
 * After about 1.2 seconds the dialog closes and puts the flap, labels and button back to their
 * starting state for the next time.
 */
using System.Collections;
using Civil.Data.Card;
using UnityEngine;

public class CityWarRedPacketPanel : JallavanDialogBase
{
	private TweenScale red_window;

	private UIButton open_btn;

	private UISprite red_top;

	private UILabel title_label;

	private UISprite red_content;

	private UILabel icon_num;

	private UILabel honour_Label;

	private UISprite icon_award;

	private GameObject effectHongbao;

	protected override void OnEnable()
	{
		base.OnEnable();
		StartCoroutine(redWindowAni());
	}

	protected override void Initialize()
	{
		base.Initialize();
		red_window = base.gameObject.GetComponent<TweenScale>();
		open_btn = (Find("Button_Open") as UIButton);
		red_top = (Find("Top") as UISprite);
		title_label = (Find("Title_label") as UILabel);
		red_content = (Find("red") as UISprite);
		icon_num = (Find("icon_num") as UILabel);
		honour_Label = (Find("honour_Label") as UILabel);
		icon_award = (Find("icon_diamond") as UISprite);
		(Find("Title_label") as UILabel).text = LS.Str("city_war_gxndzm");
		(Find("Button_Open_Label") as UILabel).text = LS.Str("city_war_chb");
		// `+=` adds this handler to the button's existing click handlers instead of replacing
		// them.
		UIEventListener.Get(open_btn.gameObject).onClick += OpenRedPacket;
	}

	private void OpenRedPacket(GameObject go)
	{
		// The button is hidden straight away so a second tap cannot start the effect sequence
		// twice. `LodingEffect` turns it back on at the end.
		NGUITools.SetActive(open_btn.gameObject, false);
		PlayEffect();
	}

	private void PlayEffect()
	{
		StartCoroutine(LodingEffect());
	}

	private IEnumerator LodingEffect()
	{
		// Waits one frame before spawning the effect.
		yield return 0;
		GameObject UI_Root = GameObject.Find("UI Root");
		// The effect is parented to the scene object named "UI Root", not to this dialog.
		effectHongbao = ResourceLoader.Instantiate(ResPath.EffectsPath + "Effect_UIhongbao", UI_Root);
		yield return new WaitForSeconds(0.2f);
		// Slides the top flap to y = 2000 over 0.7 s. The 1 s wait that follows gives the tween
		// time to finish before the dialog closes.
		TweenPosition.Begin(red_top.gameObject, 0.7f, new Vector3(-111.5f, 2000f));
		yield return new WaitForSeconds(1f);
		Close();
		// Resets the flap and clears the labels after `Close`, so the next opening starts from the
		// closed look. `ShowPanel` refills the labels.
		red_top.transform.localPosition = new Vector3(-111.5f, 92.5f, 0f);
		title_label.text = string.Empty;
		honour_Label.text = string.Empty;
		NGUITools.SetActive(open_btn.gameObject, true);
	}

	/// <summary>
	/// First stage: scale goes from 0.1 to 1.2 over 0.2 s. Second stage: scale goes from 1.2 to 1
	/// over 0.1 s, which gives a small overshoot.
	/// </summary>
	private IEnumerator redWindowAni()
	{
		red_window.duration = 0.2f;
		red_window.from = new Vector3(0.1f, 0.1f, 0.1f);
		red_window.to = new Vector3(1.2f, 1.2f, 1.2f);
		red_window.ResetToBeginning();
		red_window.PlayForward();
		// Waits for the whole first stage, including any delay configured on the tween, before
		// reusing the same tween for the second stage.
		yield return new WaitForSeconds(red_window.duration + red_window.delay);
		red_window.duration = 0.1f;
		red_window.from = new Vector3(1.2f, 1.2f, 1.2f);
		red_window.to = Vector3.one;
		red_window.ResetToBeginning();
		red_window.PlayForward();
	}

	protected override void Dispose()
	{
	}

	internal void ShowPanel(C3036_GC_CITY_PRAISE val)
	{
		// A value of 1 shows a diamond reward formatted from `val.diamond`. Any other value shows
		// a stamina reward from `val.tili`.
		if (val.isPraise == 1)
		{
			title_label.text = LS.Str("file_cs_CityWarCastellan_10");
			honour_Label.text = LS.Str("file_cs_CityWarCastellan_11");
			icon_award.spriteName = "icon-diamond";
			icon_num.text = string.Format(LS.Str("file_cs_CityWarCastellan_8"), val.diamond);
		}
		else
		{
			title_label.text = LS.Str("file_cs_CityWarCastellan_12");
			honour_Label.text = LS.Str("file_cs_CityWarCastellan_13");
			icon_award.spriteName = "icon-physical strength";
			icon_num.text = string.Format(LS.Str("file_cs_CityWarCastellan_9"), val.tili);
		}
	}
}

/*
 * Popup for one city on the big map. Initialize runs once to cache children, localise labels, add
 * a CityFightButtonControl to each fight button and wire clicks; ShowPanel then sets curCity and
 * moves the background over the city, and ShowButton animates it in and reveals buttons after a
 * delay. A passed city gets enter or goto plus sweep, an unpassed one up to three fight buttons,
 * one per dungeon. Most handlers broadcast bm_switch_drag_big_map with true and forward
 * curCity.Properties over Messenger; the mask and HidePanel shrink and fade the panel before
 * deactivating it.
 */
using Civil.Data;
using UnityEngine;
using System.Collections;

public partial class CityPanelControl :WindowLayerBase
{
	private GameObject mask;
	private GameObject button_fight1;
	private GameObject button_fight2;
	private GameObject button_fight3;
	private UIButton button_sweep;
	private UIButton button_citywar0;
	private UIButton button_citywar1;
	private UIButton button_citywar2;
	private UIButton button_enter;
	private UIButton button_goto;

	/// <summary>
	/// Set by ShowPanel and read by the button handlers and ShowButtons, so ShowPanel must run
	/// before ShowButton or any button click.
	/// </summary>
	private SceneCityEntity curCity;

	/// <summary>
	/// Slot positions copied from the prefab layout in Initialize; UpdateButtonFightPosition moves
	/// buttons between these slots, so the originals must be kept here.
	/// </summary>
	private Vector3 fight_position1;
	private Vector3 fight_position2;
	private Vector3 fight_position3;

	private CityFightButtonControl fight1;
	private CityFightButtonControl fight2;
	private CityFightButtonControl fight3;
	
	private Transform sprite_background;

	private UISprite enter_bg;
	private UISprite goto_bg;

	private Transform city_panel;

	private UILabel label_fight1;
	private UILabel label_fight2;
	private UILabel label_fight3;
	private UILabel label_enter;
	private UILabel label_goto;
	private UILabel label_sweep;
	private UILabel label_war0;
	private UILabel label_war1;
	private UILabel label_war2;

	public override void Initialize()
	{
		// Kept so ShowPanel can reparent the background back under the panel.
		city_panel = transform;
		mask = transform.FindChild("Container").gameObject;
		sprite_background = transform.FindChild("Sprite_Background");
		button_fight1 = transform.FindChild("Sprite_Background/Button_Fight1").gameObject;
		button_fight2 = transform.FindChild("Sprite_Background/Button_Fight2").gameObject;
		button_fight3 = transform.FindChild("Sprite_Background/Button_Fight3").gameObject;
		button_sweep = transform.FindChild("Sprite_Background/Button_Sweep").GetComponent<UIButton>();
		button_citywar0 = transform.FindChild("Sprite_Background/Button_CityWar0").GetComponent<UIButton>();
		button_citywar1 = transform.FindChild("Sprite_Background/Button_CityWar1").GetComponent<UIButton>();
		button_citywar2 = transform.FindChild("Sprite_Background/Button_CityWar2").GetComponent<UIButton>();
		button_enter = transform.FindChild("Sprite_Background/Button_Enter").GetComponent<UIButton>();
		button_goto = transform.FindChild("Sprite_Background/Button_Goto").GetComponent<UIButton>();
		enter_bg = transform.FindChild("Sprite_Background/Button_Enter/Background").GetComponent<UISprite>();
		goto_bg = transform.FindChild("Sprite_Background/Button_Goto/Background").GetComponent<UISprite>();

		label_fight1 = transform.FindChild("Sprite_Background/Button_Fight1/Sprite_Pass/Label_Pass").GetComponent<UILabel>();
		label_fight1.text = LS.Str("panel_city_button_fight");
		label_fight2 = transform.FindChild("Sprite_Background/Button_Fight2/Sprite_Pass/Label_Pass").GetComponent<UILabel>();
		label_fight2.text = LS.Str("panel_city_button_fight");
		label_fight3 = transform.FindChild("Sprite_Background/Button_Fight3/Sprite_Pass/Label_Pass").GetComponent<UILabel>();
		label_fight3.text = LS.Str("panel_city_button_fight");
		label_enter = transform.FindChild("Sprite_Background/Button_Enter/Sprite_Pass/Label_Pass").GetComponent<UILabel>();
		label_enter.text = LS.Str("panel_city_button_enter");
		label_goto = transform.FindChild("Sprite_Background/Button_Goto/Sprite_Pass/Label_Pass").GetComponent<UILabel>();
		label_goto.text = LS.Str("panel_city_button_goto");
		label_sweep = transform.FindChild("Sprite_Background/Button_Sweep/Sprite_Pass/Label_Pass").GetComponent<UILabel>();
		label_sweep.text = LS.Str("panel_city_button_sweep");
		label_war0 = transform.FindChild("Sprite_Background/Button_CityWar0/Sprite_Pass/Label_Pass").GetComponent<UILabel>();
		label_war0.text = LS.Str("panel_city_button_citywaro");
		label_war1 = transform.FindChild("Sprite_Background/Button_CityWar1/Sprite_Pass/Label_Pass").GetComponent<UILabel>();
		label_war1.text = LS.Str("panel_city_button_citywar1");
		label_war2 = transform.FindChild("Sprite_Background/Button_CityWar2/Sprite_Pass/Label_Pass").GetComponent<UILabel>();
		label_war2.text = LS.Str("panel_city_button_citywar2");
		
		// Each call would add another control to the same button, so Initialize should run once
		// per panel.
		fight1 = button_fight1.gameObject.AddComponent<CityFightButtonControl>();
		fight1.Initialize();
		fight2 = button_fight2.gameObject.AddComponent<CityFightButtonControl>();
		fight2.Initialize();
		fight3 = button_fight3.gameObject.AddComponent<CityFightButtonControl>();
		fight3.Initialize();
		
		// Captured before anything moves the buttons, since UpdateButtonFightPosition later
		// overwrites their localPosition.
		fight_position1 = button_fight1.transform.localPosition;
		fight_position2 = button_fight2.transform.localPosition;
		fight_position3 = button_fight3.transform.localPosition;
		
		EventDelegate.Add(button_enter.onClick, OnEnterCity);
		EventDelegate.Add(button_goto.onClick, OnGotoCity);
		EventDelegate.Add(button_sweep.onClick, OnSweepCity);
		EventDelegate.Add(button_citywar0.onClick, OnCityWar0);
		EventDelegate.Add(button_citywar1.onClick, OnCityWar1);
		EventDelegate.Add(button_citywar2.onClick, OnCityWar2);
		// The mask catches clicks outside the background and closes the panel.
		UIEventListener.Get(mask).onClick = OnClickMask;
	}

	void OnClickMask(GameObject go)
	{
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		HidePanel();
	}

	/// <summary>
	/// The fight broadcast carries a zero-based dungeon index: 2 here, 1 and 0 in the two handlers
	/// below.
	/// </summary>
	void OnFightCity3(GameObject go)
	{
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		Messenger.Broadcast(CitySystemModuleEvent.CitySystem_Fight.ToString(),
		                    curCity.Properties, 2);
	}

	void OnFightCity2(GameObject go)
	{
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		Messenger.Broadcast(CitySystemModuleEvent.CitySystem_Fight.ToString(),
		                    curCity.Properties, 1);
	}

	void OnFightCity1(GameObject go)
	{
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		Messenger.Broadcast(CitySystemModuleEvent.CitySystem_Fight.ToString(), 
		                    curCity.Properties, 0);
	}
	
	void OnSweepCity()
	{
		// A locked sweep function shows the not-open tip and opens nothing.
		if(!GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.EFunctionCitySweepButton))
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(Civil.Data.EFunctions.EFunctionCitySweepButton));
			return;
		}
		
		// OpenWindow's result is cast with as, and the sweep panel receives the current city's
		// data.
		CitySweepPanel panel = WindowStack.Instance.OpenWindow(WindowResId.CitySweepPanel) as CitySweepPanel;
		panel.Show(curCity.Properties);
	}

	public override void Dispose ()
	{
		
	}

	void OnCityWar1(){
		
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		// Drag was already re-enabled above, so it stays on even when the action is refused below.
		if(!GlobalData.FunctionOpenVO.GetState(Civil.Data.EFunctions.EFunctionCityWar))
		{
			ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(Civil.Data.EFunctions.EFunctionCityWar));
			return;
		}
		// A city under attack (IsAttack) cannot open the relation view; a warning sound and tip
		// are shown instead.
		if(curCity.Properties.IsAttack){
			AudioManager.Play(AudioEnum.Audio_Warn_Tips);
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_CityPanelControl_0"));
			return;
		}
		AudioManager.Play(AudioEnum.Audio_Popup_Window);
		Messenger.Broadcast<CitySystemItemVo>(CitySystemModuleEvent.CitySystem_CityRelation.ToString(), curCity.Properties);
	}
	
	void OnCityWar0(){
		AudioManager.Play(AudioEnum.Audio_Popup_Window);
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		// Nothing is passed to OpenWindow; the chosen city is left in
		// GlobalData.CitySystemVo.CityWarCityId.
		GlobalData.CitySystemVo.CityWarCityId = curCity.Properties.Id;
		WindowStack.Instance.OpenWindow(WindowResId.CityWarLineupPanel);
	}

	void OnCityWar2(){
		// Asks for confirmation with the city's name; only the confirm callback closes the panel
		// through OnClickMask and sends the give-up request.
		ApplicationGlobal.alert.Alert.ShowTwoButtonWin(string.Format(LS.Str("city_war_qc_info"), curCity.Properties.BaseData.name), delegate()
		{
			OnClickMask(null);
			CitySystemDataModel.Instance.CG_GIVE_UP_CITY(curCity.Properties.Id);
		});
	}

	void OnGotoCity()
	{
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
		Messenger.Broadcast<int>(CitySystemModuleEvent.CitySystem_OpenCityMap.ToString(), 
		                    curCity.Properties.Id);
	}
	
	void OnEnterCity(){
		Messenger.Broadcast<bool>("bm_switch_drag_big_map", true);
	
		int enterLevel = curCity.Properties.BaseData.enter_level;
		// Entry needs player level at least enter_level; for example enter_level 20 at level 19
		// shows a tip with 20 between two localised parts.
		if(GlobalData.PlayerVo.Level < enterLevel){
			AudioManager.Play(AudioEnum.Audio_Warn_Tips);
			ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_CityPanelControl_1") + enterLevel + LS.Str("file_cs_CityPanelControl_2"));
			return;
		}
		AudioManager.Play(AudioEnum.Audio_Popup_Window);
		Messenger.Broadcast<CitySystemItemVo>(CitySystemModuleEvent.CitySystem_EnterCity.ToString(),
		                    curCity.Properties);
	}

	public void ShowPanel(SceneCityEntity city)
	{
		curCity = city;

		// Sprite names come from the city's background, e.g. city_background 3 gives "intoCity_3",
		// and both buttons use it for normal and background sprites.
		button_enter.normalSprite = "intoCity_"+ city.Properties.BaseData.city_background;
		button_goto.normalSprite = "intoCity_"+ city.Properties.BaseData.city_background;

		enter_bg.spriteName = "intoCity_"+ city.Properties.BaseData.city_background;
		goto_bg.spriteName = "intoCity_"+ city.Properties.BaseData.city_background;

		// Parenting to the city and zeroing localPosition puts the background on the city's
		// origin; setting parent back keeps that world position, since Transform.parent preserves
		// it.
		sprite_background.parent = city.transform;
		sprite_background.localPosition = Vector3.zero;
		sprite_background.parent = city_panel;

		Vector3 localPosition = sprite_background.localPosition;
		// z is then zeroed so the background sits on the panel's own depth plane.
		localPosition.z = 0;
		sprite_background.localPosition = localPosition;
	}

	public void ShowButton()
	{
		// Everything is hidden first so buttons from a previous city do not show during the
		// scale-in.
		HideAllButtons();

		sprite_background.localScale = Vector3.one * 0.2f;
		// The background grows from 0.2 to full size in 0.2 s while ShowButtons waits 0.15 s.
		LeanTween.scale(sprite_background.gameObject, Vector3.one, 0.2f);
		StartCoroutine(ShowButtons());
	}

	private void HideAllButtons()
	{
		HideFightButton();

		button_enter.gameObject.SetActive(false);
		button_goto.gameObject.SetActive(false);
		button_sweep.gameObject.SetActive(false);
		NGUITools.SetActive(button_citywar0.gameObject, false);
		NGUITools.SetActive(button_citywar1.gameObject, false);
		NGUITools.SetActive(button_citywar2.gameObject, false);
	}
	
	private IEnumerator ShowButtons()
	{
		yield return new WaitForSeconds(0.15f);

		bool isPassed = curCity.Properties.IsPassed;
		
		if(isPassed){
			HideFightButton();
			
			// Exactly one of enter and goto is shown: enter when this is the player's current
			// city, goto otherwise.
			bool isCurrent = GlobalData.CitySystemVo.CurrentCity == curCity.Properties.Id;
			button_enter.gameObject.SetActive(isCurrent);
			button_goto.gameObject.SetActive(!isCurrent);
			ShowButtonScale(isCurrent ? button_enter.gameObject : button_goto.gameObject);

			showCityWarButton();

			button_sweep.gameObject.SetActive(true);
			ShowButtonScale(button_sweep.gameObject);
		}
		else{
			button_sweep.gameObject.SetActive(false);
			button_enter.gameObject.SetActive(false);
			button_goto.gameObject.SetActive(false);
			
			// Unpassed cities show one fight button per dungeon, laid out by count.
			int dungeonCount = curCity.Properties.dungeons.Count;
			UpdateButtonFightPosition(dungeonCount);
		}

		// A further 0.12 s after the buttons appear, the new-player guide is told the panel's
		// object name.
		yield return new WaitForSeconds(0.12f);
		Messenger.Broadcast<string>(NewGuideEvent.NewerGuideFind.ToString(), gameObject.name);
	}

	/// <summary>
	/// Activates the first num fight buttons and assigns slots: 1 puts button 1 in the second slot,
	/// 2 uses slots 1 and 3, 3 fills all three in order. For 0 all stay hidden; above 3 all three
	/// are shown but no case sets their positions or dungeon data.
	/// </summary>
	private void UpdateButtonFightPosition(int num)
	{
		button_fight1.gameObject.SetActive(num >= 1);
		button_fight2.gameObject.SetActive(num >= 2);
		button_fight3.gameObject.SetActive(num >= 3);

		switch(num){
		case 1:
			button_fight1.transform.localPosition = fight_position2;
			fight1.ShowButton(curCity.Properties.dungeons[0]);
			ShowButtonScale(button_fight1);
			break;
		case 2:
			button_fight1.transform.localPosition = fight_position1;
			button_fight2.transform.localPosition = fight_position3;
			fight1.ShowButton(curCity.Properties.dungeons[0]);
			fight2.ShowButton(curCity.Properties.dungeons[1]);
			ShowButtonScale(button_fight1);
			ShowButtonScale(button_fight2);
			break;
		case 3:
			button_fight1.transform.localPosition = fight_position1;
			button_fight2.transform.localPosition = fight_position2;
			button_fight3.transform.localPosition = fight_position3;
			fight1.ShowButton(curCity.Properties.dungeons[0]);
			fight2.ShowButton(curCity.Properties.dungeons[1]);
			fight3.ShowButton(curCity.Properties.dungeons[2]);
			ShowButtonScale(button_fight1);
			ShowButtonScale(button_fight2);
			ShowButtonScale(button_fight3);
			break;
		}
	}

	private void ShowButtonScale(GameObject button)
	{
		// Each button pops from 0.2 to full scale in 0.1 s with an ease-in-quart curve.
		button.transform.localScale = Vector3.one * 0.2f;
		LeanTween.scale(button, Vector3.one, 0.1f).setEase(LeanTweenType.easeInQuart);
	}

	private void HideFightButton()
	{
		button_fight1.gameObject.SetActive(false);
		button_fight2.gameObject.SetActive(false);
		button_fight3.gameObject.SetActive(false);
	}
             
	public void HidePanel()
	{
		// Scale and fade run together for 0.2 s; only the fade's completion deactivates the panel,
		// and ShowButton resets the scale to 0.2 before growing it again.
		LeanTween.scale(sprite_background.gameObject, Vector3.one * 0.2f, 0.2f);
		LeanTween.alpha(sprite_background.gameObject, 0.5f, 0.2f).onComplete = 
			()=>{
			NGUITools.SetActive(gameObject,false);				
		};
	}
}

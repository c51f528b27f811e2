/*
 * Draws one dungeon button on the city map and starts the fight flow when it is clicked.
 * ShowButton stores the dungeon and sets the arrow, colours, boss background and passed mark. The
 * click handler acts only if that dungeon is still the current one.
 */
using UnityEngine;

public class CityFightButtonControl : WindowControl
{
	private GameObject sprite_arrow;
	private UISprite sprite_icon;
	private CitySystemDungeonVo dungeonvo;

	private GameObject sprite_pass;

	private UISprite sprite_background;

	public override void Initialize()
	{
		sprite_arrow = transform.FindChild("Sprite_Arrow").gameObject;
		sprite_icon = transform.FindChild("Background").GetComponent<UISprite>();
		sprite_background = transform.FindChild("Background0").GetComponent<UISprite>();
		sprite_pass = transform.FindChild("Sprite_Pass").gameObject;
		UIEventListener.Get(gameObject).onClick = OnFightCity;
	}

	void OnFightCity(GameObject go)
	{
		if (dungeonvo == null || dungeonvo.Id != GlobalData.CitySystemVo.CurrentDungeon.Id)
		{
			return;
		}

		// Listeners receive the dungeon's city and the number 2 as arguments.
		Messenger.Broadcast(CitySystemModuleEvent.ON_CITY_FIGHT_CLICK.ToString(), (object)dungeonvo.BelongCity, (object)2);
	}

	public void ShowButton(CitySystemDungeonVo dungeon)
	{
		dungeonvo = dungeon;

		bool current = GlobalData.CitySystemVo.CurrentDungeon == dungeon;

		sprite_arrow.SetActive(current);

		sprite_icon.spriteName = dungeonvo.BaseData.icon;

		// Passed dungeons and the current one are drawn white, all others black.
		sprite_icon.color = dungeon.IsPass || current ? Color.white : Color.black;
		sprite_background.color = dungeon.IsPass || current ? Color.white : Color.black;

		sprite_background.gameObject.SetActive(dungeonvo.BaseData.boss == 1);
		
		sprite_pass.SetActive(dungeon.IsPass);
	}
}

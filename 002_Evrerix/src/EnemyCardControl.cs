/*
 * Shows one enemy from the CruciataEnemy config as a card with an icon, a quality frame and up to
 * five stars, and shows a tip while the card is pressed. Awake must run before UpdateItem, which
 * fills the fields the tip later uses.
 */
using Config;
using UnityEngine;

public class EnemyCardControl : MonoBehaviour
{
	private UISprite spriteIcon;
	private UISprite spriteIconBg;
	private UISprite[] stars_sprites;

	private string Name;
	private int Icon;
	private string Info;
	private int Level;
	private int Star;

	private void Awake()
	{
		spriteIcon = transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
		spriteIconBg = transform.FindChild("Sprite_IconBg").GetComponent<UISprite>();

		stars_sprites = new UISprite[6];
		for (int i = 1; i < 6; ++i)
		{
			stars_sprites[i] = transform.Find("Stars/Sprite_Star" + i).GetComponent<UISprite>();
		}

		UIEventListener.Get(gameObject).onPress = OnPressIcon;
	}

	public void UpdateItem(int id)
	{
		var vo = (CruciataEnemyData)DATA.GetItemInFileById("CruciataEnemy", id);
		spriteIcon.spriteName = vo.iconId.ToString();
		spriteIconBg.spriteName = Assets.Scripts.utils.GameColorUtils.GetIconSpriteNameByQuality((byte)vo.quality);
		Name = vo.name;
		Icon = vo.iconId;
		Info = vo.info;
		Level = vo.quality;
		Star = vo.star;

		// Slot 0 of stars_sprites stays empty so that the index equals the star number. A value of
		// 3 shows Sprite_Star1 to Sprite_Star3 and hides 4 and 5.
		for (int i = 1; i < 6; ++i)
		{
			stars_sprites[i].gameObject.SetActive(i <= vo.star);
		}
	}

	void OnPressIcon(GameObject go, bool state)
	{
		AudioManager.Play(AudioEnum.Audio_Tips_Window);
		if (state)
		{
			var award_vo = new AwardVo(Icon.ToString(), OutputType.NONE, Name, string.Empty, Info,
			    Star.ToString(), string.Empty,
			    string.Empty, string.Empty, (byte) Level, string.Empty);
			// The tip is placed at the current touch position.
			award_vo.ScreenPos = UICamera.currentTouch.pos;
			Messenger.Broadcast(AwardEvent.ON_SHOW_TIPS.ToString(), award_vo);
		}
		else
		{
			Messenger.Broadcast(AwardEvent.ON_HIDE_TIPS.ToString());
		}
	}
}

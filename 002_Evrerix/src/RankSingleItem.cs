/*
 * Renders one row of a ranking board from a RankSingleItemVO handed in as mData. CommitData picks
 * the widgets to show by the row's Type. Rows of type 101 show the player's icon, name, score and
 * a rank insignia; 102 rows show a gang icon and name; 103 rows show the player's icon, name and
 * level. The background is highlighted when the row belongs to the local player or, on board 102,
 * to the local gang. Clicking a player row broadcasts RankEvent.Event1 with the player's id and
 * name, which RankPanel turns into the chat select window.
 */
using UnityEngine;
using Assets.Scripts.utils;
using Civil.Data.Scene;

public class RankSingleItem : UIItemRenderer
{
	private GameObject iconBg;
	private UISprite levelStatus;
	private UISprite spriteIcon;
    private UISprite rankBg;
    private UISprite spriteMark;
	private UISprite rankStatus;
	private UISprite socitayIconBg;
	private UISprite socitayIcon;
	private UILabel rankingLabel;
	private UILabel nameLabel;
	private UILabel valueLabel;
	private UILabel titleLabel;
    private UILabel socitatyName;
	private UITexture insigniaIcon;
    private UITexture TextureBg;
    private RankSingleItemVO itemvo;

	protected override void Awake()
	{
		base.Awake();
        TextureBg = transform.FindChild("Background").GetComponent<UITexture>();
        iconBg = transform.FindChild("Sprite_Icon_Bg").gameObject;
		levelStatus = transform.FindChild("Sprite_LevelStatus").GetComponent<UISprite>();
		spriteIcon = transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
		rankStatus = transform.FindChild("RankingStatus").GetComponent<UISprite>();
        spriteMark = transform.FindChild("Sprite_mark").GetComponent<UISprite>();
        socitayIconBg = transform.FindChild("Sociaty_Icon_Bg").GetComponent<UISprite>();
		rankBg = transform.FindChild("Sprite_Rank_BG").GetComponent<UISprite>();
		socitayIcon = transform.FindChild("Sociaty_Icon_Bg/Sociaty_Icon").GetComponent<UISprite>();
		rankingLabel = transform.FindChild("RankingLabel").GetComponent<UILabel>();
		nameLabel = transform.FindChild("NameLabel").GetComponent<UILabel>();
		valueLabel = transform.FindChild("ValueLabel").GetComponent<UILabel>();
		titleLabel = transform.FindChild("Title_Label").GetComponent<UILabel>();
        socitatyName = transform.FindChild("Socitaty_Name_Label").GetComponent<UILabel>();
		insigniaIcon = transform.FindChild("Insignia_Icon").GetComponent<UITexture>();
        // Clicks are taken only from the Background texture.
        UIEventListener.Get(TextureBg.gameObject).onClick += OnClickItem;
    }

    private void OnClickItem(GameObject go)
    {
		// Clicks before any data arrives, and clicks on gang rows (102), do nothing. Clicking
		// one's own row shows a tooltip and broadcasts nothing.
		if(null == itemvo)
			return;
        if (itemvo.Type == 102)
            return;
        if (itemvo.PlayerId == GlobalData.PlayerVo.playerId)
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_GameLabelConstant_57"));
            return;
        }
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        Messenger.Broadcast(RankEvent.Event1.ToString(), itemvo.PlayerId,itemvo.PlayerName);
    }

	//提交数据到界面元素
	protected override void CommitData()
	{
		if(null == mData)
            return;
		itemvo = mData as RankSingleItemVO;

		// Places 1 to 3 show the levelStatus sprite, and later places show the number on rankBg.
		// For example, Ranking 2 shows only the sprite, and Ranking 12 shows "12".
		levelStatus.gameObject.SetActive(itemvo.Ranking <= 3);
		rankingLabel.gameObject.SetActive(itemvo.Ranking > 3);
        rankBg.gameObject.SetActive(itemvo.Ranking > 3);

		rankingLabel.text = itemvo.Ranking.ToString();
		// Types other than 101, 102 and 103 change none of the widgets in these branches, so they
		// keep the state left by earlier data.
		if(itemvo.Type == 101)
		{
			iconBg.gameObject.SetActive(true);
			spriteIcon.gameObject.SetActive(true);
			socitayIconBg.gameObject.SetActive(false);
            spriteMark.gameObject.SetActive(false);
            socitatyName.gameObject.SetActive(false);
			nameLabel.gameObject.SetActive(true);
			valueLabel.gameObject.SetActive(true);
			insigniaIcon.gameObject.SetActive(true);
			nameLabel.text = itemvo.PlayerName;
            long id = GlobalData.PlayerVo.playerId;
            SetItemBg(id);
			// The insignia texture and title come from the rank table entry for DanGrading; if the
			// lookup returns null, both keep what they showed before.
			object rankData =  DATA.GetItemInFileById("rank",itemvo.DanGrading);
            if (null != rankData)
            {
                RankData data = (RankData)rankData;
                TextureProxy.SetProxyTexture(insigniaIcon, "Texture/Conquest/" + data.icon_id);
                titleLabel.text = data.info;
            }
			spriteIcon.spriteName = Util.Instance.GetPlayerIcon(itemvo.Icon);
			valueLabel.text = LS.Str("file_cs_GameLabelConstant_70") + " : " + itemvo.Score.ToString();
		}
		else if(itemvo.Type == 102)
		{
			spriteIcon.gameObject.SetActive(false);
			iconBg.gameObject.SetActive(false);
			socitayIconBg.gameObject.SetActive(true);
            spriteMark.gameObject.SetActive(true);
            insigniaIcon.gameObject.SetActive(false);
			nameLabel.gameObject.SetActive(false);
			valueLabel.gameObject.SetActive(false);
            socitatyName.gameObject.SetActive(true);
            // On this board the row's PlayerId is compared with the local gang id, so the
            // highlight marks the local player's gang.
            long id =  GlobalData.GangDataMng.gangId;
            SetItemBg(id);
            socitatyName.text = itemvo.PlayerName.ToString();
			titleLabel.text = itemvo.Score.ToString();
			// Icon picks the sprite by number; for example, Icon 5 gives gonghui-5.
			socitayIcon.spriteName = "gonghui-" +itemvo.Icon.ToString();
		}
		else if(itemvo.Type == 103)
		{
			spriteIcon.gameObject.SetActive(true);
			iconBg.gameObject.SetActive(true);
			socitayIconBg.gameObject.SetActive(false);
			valueLabel.gameObject.SetActive(false);
            spriteMark.gameObject.SetActive(false);
			insigniaIcon.gameObject.SetActive(false);
            socitatyName.gameObject.SetActive(true);
			nameLabel.gameObject.SetActive(false);
            long id = GlobalData.PlayerVo.playerId;
            SetItemBg(GlobalData.PlayerVo.playerId);
			// On this board the level comes from Score, and the name goes into socitatyName rather
			// than nameLabel.
			titleLabel.text = itemvo.Score.ToString()+LS.Str("tongyidengjixianshi_1");
			socitatyName.text = itemvo.PlayerName.ToString();
			spriteIcon.spriteName = Util.Instance.GetPlayerIcon(itemvo.Icon);
		}
		// The medal sprite is named and resized to its native pixel size only for the top three.
		if(itemvo.Ranking < 4)
		{
			levelStatus.spriteName = GameColorUtils.GetRankLevelSpriteName(itemvo.Ranking);
			levelStatus.MakePixelPerfect();
		}
		rankStatus.spriteName = GameColorUtils.GetRankStatusSpriteName(itemvo.Status);
		rankStatus.MakePixelPerfect ();
	}

    /// <summary>
    /// Loads texture c synchronously when the row's PlayerId equals the given id, and texture b
    /// otherwise.
    /// </summary>
    private void SetItemBg(long rankTypeId)
    {
        if (itemvo.PlayerId == rankTypeId)
        {
            TextureProxy.SetTextureSync(TextureBg, "Texture/v7smalltex/BG-tongyongdiban-c");
        }
        else
        {
            TextureProxy.SetTextureSync(TextureBg, "Texture/v7smalltex/BG-tongyongdiban-b");
        }
    }
}

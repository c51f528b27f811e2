/*
 * Renders one row of the cross-server conquest ranking from a ConquestRankSingleItemVO. CommitData
 * sets the rank display and a background that marks the local player's own row. It also fills the
 * head icon, the name with server, and the score. For a positive score it adds a tier badge and
 * description from the "rank" table. Every widget is set on every call, so a reused row shows no
 * leftovers from its previous data.
 */
using Assets.Scripts.utils;
using Civil.Data.Scene;

public class ConquestRankItem : UIItemRenderer
{
    private UISprite spriteRank;
    private UISprite spriteHead;
    private UITexture spriteIcon;
    private UITexture TextureBg;
    private UILabel labelRank;
    private UILabel labelName;
    private UILabel labelPower;
    private UILabel labelDesc;

    public ConquestRankItem()
    {
    }

    /// <summary>
    /// Child widgets are looked up before base.Start runs, so they exist before anything the base
    /// class does next.
    /// </summary>
    protected override void Start()
    {
        spriteRank = transform.FindChild("SpriteRank").GetComponent<UISprite>();
        labelRank = transform.FindChild("LabelRank").GetComponent<UILabel>();
        spriteHead = transform.FindChild("SpriteHead").GetComponent<UISprite>();
        spriteIcon = transform.FindChild("SpriteIcon").GetComponent<UITexture>();
        TextureBg = transform.FindChild("SpriteBg").GetComponent<UITexture>();
        labelName = transform.FindChild("LabelName").GetComponent<UILabel>();
        labelPower = transform.FindChild("LabelPower").GetComponent<UILabel>();
        labelDesc = transform.FindChild("LabelDesc").GetComponent<UILabel>();
        base.Start();
    }

    protected override void CommitData()
    {
        ConquestRankSingleItemVO rankItemVo = mData as ConquestRankSingleItemVO;
        // Rows whose data is missing or of another type are left unchanged.
        if (rankItemVo == null)
        {
            return;
        }

        // Rankings 1 to 3 use a badge sprite from GameColorUtils; others show the number as text,
        // so ranking 2 gets a sprite and 7 gets the label "7".
        if (rankItemVo.ranking <= 3)
        {
            spriteRank.gameObject.SetActive(true);
            labelRank.gameObject.SetActive(false);
            spriteRank.spriteName = GameColorUtils.GetRankLevelSpriteName((int) rankItemVo.ranking);
        }
        else
        {
            spriteRank.gameObject.SetActive(false);
            labelRank.gameObject.SetActive(true);
            labelRank.text = rankItemVo.ranking.ToString();
        }

        // The local player's row is told apart by player id, which works across servers where
        // names may repeat.
        if (rankItemVo.playerId == ((ScenePlayerVO)GlobalData.PlayerVo).playerId)
        {
            TextureProxy.SetTextureSync(TextureBg, "Texture/v7smalltex/BG-tongyongdiban-c");
        }
        else
        {
            TextureProxy.SetTextureSync(TextureBg, "Texture/v7smalltex/BG-tongyongdiban-b");
        }

        spriteHead.spriteName = Util.Instance.GetPlayerIcon(rankItemVo.playerIcon);
        // Shown as name and server in spaced brackets, for example "Name ( Server )".
        labelName.text = rankItemVo.playerName + " ( " + rankItemVo.serverName + " )";
        labelPower.text = LS.Str("file_cs_ConquestRankItem_0") + rankItemVo.integral;
        

        // The tier badge and text are set only for a positive score. Rows are reused, so the
        // badge and text are cleared first.
        spriteIcon.gameObject.SetActive(false);
        labelDesc.text = "";
        if (rankItemVo.integral > 0)
        {
            // danGrading is the key into the "rank" data file; the matching entry supplies the
            // badge texture name and description.
            object ob2 = DATA.GetItemInFileById("rank", rankItemVo.danGrading);
            
            if (ob2 == null)
            {
                // With no rank entry for this tier, the badge stays hidden.
                return;
            }
            RankData rankData = (RankData)ob2;
            spriteIcon.gameObject.SetActive(true);
            TextureProxy.SetProxyTexture(spriteIcon, "Texture/Conquest/" + rankData.icon_id);
            labelDesc.text = rankData.info;
        }
        
        
    }

}

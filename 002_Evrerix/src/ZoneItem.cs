/// <summary>
/// 瘟疫战：关卡组项目
/// </summary>
using Assets.Scripts.Common.Component;
using Assets.Scripts.Common.Managers;
using Assets.Scripts.Common.ResourceManager;
using UnityEngine;
using Config;
using Assets.Scripts.UI.Window.Mgr;
using Assets.Scripts.UI.Window;
using Assets.Scripts.UI.Window.Type;
using Assets.Scripts.UI.Window.Resource;
using Assets.Scripts.Model;

public class ZoneItem : MonoBehaviour
{
    public int Id;
    public bool IsOpen;

    private UITexture bg;
    private UILabel labelTitle;
    private UILabel labelTip;
    private UISprite spriteStar;
    private UISprite spriteReward;
    private GameObject labelReward;
    private GameObject lockGo;
    private UILabel lableNum;

    private TweenScale tweenScale;

    private UISprite spriteEffect;

    private bool isEffect;

    void Awake()
    {
        bg = transform.FindChild("SpriteBg").GetComponent<UITexture>();
        labelTitle = transform.FindChild("LabelTitle").GetComponent<UILabel>();
        labelTip = transform.FindChild("Label").GetComponent<UILabel>();
        labelTip.text = LS.Str("cruciata_have_get");
        spriteStar = transform.FindChild("SpriteStar").GetComponent<UISprite>();
        spriteReward = transform.FindChild("SpriteReward").GetComponent<UISprite>();
        labelReward = transform.FindChild("LabelReward").gameObject;
        lockGo = transform.FindChild("SpriteLock").gameObject;
        lableNum = transform.FindChild("LabelNum").GetComponent<UILabel>();

        tweenScale = spriteReward.GetComponent<TweenScale>();

        spriteEffect = transform.FindChild("SpriteRewardEffect").GetComponent<UISprite>();
        spriteEffect.gameObject.SetActive(false);

        UIEventListener.Get(spriteReward.gameObject).onClick = rewardClick;
        UIEventListener.Get(gameObject).onClick = goClick;
    }

    /// <summary>
    /// While a reward is claimable, the glow rotates 80 degrees per second.
    /// </summary>
    void Update()
    {
        if (isEffect)
        {
            spriteEffect.transform.Rotate(0, 0, Time.deltaTime * 80);
        }
    }

    /// <summary>
    /// A null zone is ignored. An open zone shows its star total out of 9 and white art; a locked
    /// zone shows grey art and a lock. RewardState then picks the chest display: 1 makes the chest
    /// pulse and glow, 2 swaps the chest for the already-claimed label, and any other value shows
    /// the plain chest.
    /// </summary>
    public void SetItemData(ZoneData data)
    {
        if (data == null)
        {
            return;
        }
        Id = data.id;

        Color color = Color.white;

        if (data.isopen)
        {
            int star = GlobalData.CruciataVO.GetStarByZone(data.id);
            lableNum.text = star + "/9";
        }
        else
        {
            color = Assets.Scripts.utils.GameColorUtils.GrayColor;
        }

        labelTitle.text = data.name;
        bg.color = spriteReward.color = color;
        labelReward.gameObject.SetActive(data.isopen);
        lockGo.SetActive(!data.isopen);
        labelTip.gameObject.SetActive(data.isopen);
        spriteStar.gameObject.SetActive(data.isopen);
        lableNum.gameObject.SetActive(data.isopen);

        isEffect = false;
        // Overrides the isopen setting a few lines above, so the claimed label is visible only
        // when RewardState is 2.
        labelReward.SetActive(false);
        spriteReward.gameObject.SetActive(true);

        if (data.RewardState == 1)
        {
            playEffect();
            isEffect = true;
        }
        else if (data.RewardState == 2)
        {
            spriteReward.gameObject.SetActive(false);
            labelReward.SetActive(true);
        }

        spriteReward.MakePixelPerfect();
        spriteEffect.gameObject.SetActive(data.RewardState == 1);
    }

    /// <summary>
    /// Switches to the claimed look after a chest is taken. The very long tween duration makes the
    /// scale tween's progress per frame negligible.
    /// </summary>
    public void UpdateRewardState()
    {
        isEffect = false;
        labelReward.SetActive(true);
        spriteReward.gameObject.SetActive(false);
        spriteEffect.gameObject.SetActive(false);
        tweenScale.duration = 100000000;
    }

    /// <summary>
    /// Records the clicked zone in shared CruciataVO.RewardId before the chest request is sent.
    /// </summary>
    private void rewardClick(GameObject go)
    {
        GlobalData.CruciataVO.RewardId = Id;
        CruciataModel.Instance.CG_CHAOS_CHEST(Id);
    }

    private void goClick(GameObject go)
    {
        Messenger.Broadcast<int>(CruciataEvent.SHOW_ZONE.ToString(), Id);
    }

    /// <summary>
    /// Restarts the chest scale tween from 0.8 to full size over 0.8 seconds.
    /// </summary>
    private void playEffect()
    {
        tweenScale.gameObject.SetActive(true);
        tweenScale.from = new Vector3(0.8f, 0.8f, 0.8f);
        tweenScale.duration = 0.8f;
        tweenScale.to = Vector3.one;
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
    }
}

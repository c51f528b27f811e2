/*
 * Drives one defend slot of the gang troop panel. An empty slot shows its unlock hint and opens
 * the add-troop panel on click. A filled slot shows the sent card, its stars, the reward earned so
 * far and a countdown. GetInde sets which slot this is, UpdateInfo fills it from a card and the
 * server time, and ResetInfo empties it again. Update refreshes the countdown about once a second,
 * and the recall button only asks the model to recall once that countdown has run out.
 */
using UnityEngine;
using Civil.Data.GoldenTouch;
using Civil.Protocol;
using Config;
using SignalMgr;
using Civil.Data.Card;
using Civil.Const;

public class OwnMercenaryItem : MonoBehaviour {

    //扫荡奖励的背景
    UISprite spriteBG1;
    //扫荡奖励
    UILabel labelReward;

    //开启等级限制
    UILabel labelLimit;
    //撤回按钮
    UIButton buttonBack;
    //按键上字体
    UILabel labelBack;

    UILabel labelTile;
	//头像的框框
    UISprite spriteKuang;
    //士兵的图标
    UISprite spriteIcon;
    //士兵数量
    UILabel labelNum;
    //对应的星
    UISprite[] spriteStars;
    //持续时间
    UILabel labelTime;
	
	UISprite spriteAdd;
	Transform startsParent;

    public Civil.Data.Card.CardVO mercenaryVo;
    GangPanel_AddTroop addTroopManger;
    /// <summary>
    /// Set by UpdateInfo and sent with the recall request.
    /// </summary>
    public int index = 0;
    /// <summary>
    /// Slot number set by GetInde; it picks the gang level that OnClickAddTroop demands.
    /// </summary>
    public int _idex = 0;

    //小时数
    long hour = 0;

    /// <summary>
    /// Holds the seconds elapsed since the card's HoldTime, measured when UpdateInfo ran.
    /// </summary>
    long leftTime;
    //计时
    float timeCount = 0;
    //总的相应时间
    long totalTime;

    //开始的时间
    float curRunTime;

    void Awake()
    {
        spriteBG1 = transform.Find("Sprite_BG1").GetComponent<UISprite>();
        labelReward = transform.Find("Sprite_BG1/Label_Reward").GetComponent<UILabel>();
        labelLimit = transform.Find("Label_limit").GetComponent<UILabel>();
        buttonBack = transform.Find("Button_Back").GetComponent<UIButton>();
        UIEventListener.Get(buttonBack.gameObject).onClick = this.OnButtonBack;
        labelBack = transform.Find("Button_Back/Label_back").GetComponent<UILabel>();
        labelBack.text = LS.Str("gang_recall");
        labelTile= transform.Find("Label_tile").GetComponent<UILabel>();
        labelTile.text = LS.Str("gang_defend");
        spriteKuang = transform.Find("Sprite_kuang").GetComponent<UISprite>();
        spriteIcon = transform.Find("Sprite_icon").GetComponent<UISprite>();
        labelNum = transform.Find("Sprite_icon/Label_num").GetComponent<UILabel>();
        labelTime = transform.Find("Label_Time").GetComponent<UILabel>();
        spriteAdd = transform.Find("Sprite_add").GetComponent<UISprite>();
        UIEventListener.Get(spriteAdd.gameObject).onClick = this.OnClickAddTroop;
        // Looked up three parents up, so the item must sit at that depth under an object holding
        // Panel_AddTroop.
        addTroopManger = transform.parent.parent.parent.Find("Panel_AddTroop").GetComponent<GangPanel_AddTroop>();
		startsParent = transform.Find("Sprite_icon/Stars");
        spriteStars = new UISprite[5];
        for (int i = 0, max = spriteStars.Length; i < max; i++)
        {
            // Expects children named Star0 to Star4 under Stars.
            spriteStars[i] = startsParent.Find("Star" + i).GetComponent<UISprite>();
        }
        // The slot starts out empty until UpdateInfo fills it.
        spriteIcon.gameObject.SetActive(false);
        buttonBack.gameObject.SetActive(false);
        spriteBG1.gameObject.SetActive(false);
        labelTime.gameObject.SetActive(false);
    }

    void Update()
    {
        // Throttles the refresh to about once per second; timeCount starts at 0, so the first
        // refresh comes once Time.time passes 1.
        if (timeCount + 1f < Time.time)
        {
            UpdateTime();
            timeCount = Time.time;
        }
    }
    //刷新时间
    void UpdateTime()
    {
        // Remaining seconds are totalTime minus whole seconds since UpdateInfo, and the label
        // hides at zero or below. Example: totalTime 2400 with 100 s gone leaves 2300 s, passed to
        // GetTime as 2300000.
        if (0 < totalTime - (int)(Time.time - curRunTime))
        {
            labelTime.gameObject.SetActive(true);
            labelTime.text = Util.Instance.GetTime((int)(totalTime )*1000 - (int)(Time.time - curRunTime)*1000);
        }
        else
        {
            labelTime.gameObject.SetActive(false);
        }
    }

    void OnButtonBack(GameObject go)
    {
        // Uses the unrounded elapsed time, so recall is refused until the countdown has fully
        // ended.
        if ((totalTime - (Time.time - curRunTime))>0)
        {
             ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("gang_not_time"));
        }
        else
        {
            GangModel.Instance.CG_GANG_BACK_MERCENARY(index);

        }
    }

    void OnClickAddTroop(GameObject go)
    {
        GangMyVo myVo = GlobalData.GangDataMng.GetGangInfo();
        int level = myVo.Level;
		
        // Slot 2 needs gang level 3 and slot 1 needs level 2; any other slot opens with no check.
        if (_idex==2)
        {

            if (level >= 3)
            {
                addTroopManger.Show(_idex);
            }
            else
            {
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("gang_not_level"));
            }

        }
        else if(_idex==1)
        {
            if (level >= 2)
            {
                addTroopManger.Show(_idex);
            }
            else
            {
                ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("gang_not_level"));
            }

        }
        else
        {
            addTroopManger.Show(_idex);

        }

    }

    /// <summary>
    /// 取得解锁等级
    /// </summary>
    public void GetInde(int _index)
    {
        _idex = _index;
        labelLimit.gameObject.SetActive(true);
        // The hint shows the slot number plus one, so slot 0 reads 1.
        int f = _index + 1;
        labelLimit.text = string.Format(LS.Str("gang_open_hint"), f);
    }
    /// <summary>
    /// 更新佣兵信息
    /// </summary>
    /// <param name="data"></param>
    public void UpdateInfo(Civil.Data.Card.CardVO data, int idex)
    {
        // A null card leaves the slot exactly as it was.
        if (data == null)
        {
            return;
        }

        mercenaryVo = data;
        this.index = idex;
        spriteIcon.gameObject.SetActive(true);
        buttonBack.gameObject.SetActive(true);
        spriteBG1.gameObject.SetActive(true);
        // Disabling the add sprite's collider stops OnClickAddTroop while a card occupies the
        // slot.
        spriteAdd.GetComponent<BoxCollider>().enabled = false;
        labelLimit.gameObject.SetActive(false);
		labelTime.gameObject.SetActive(true);
        labelTile.gameObject.SetActive(false);


        long serverTimeNow = TimeManager.Instance.serverTimeNow;
        // Server time is divided by 1000 to match HoldTime's seconds. The slot allows a 3600 s
        // hold, so a card sent 1200 s ago leaves totalTime at 2400.
        leftTime = (serverTimeNow/1000) - mercenaryVo.HoldTime;
        totalTime = 3600 - leftTime;
        // Marks the Time.time origin that UpdateTime and OnButtonBack subtract from.
        curRunTime = Time.time;


        // A zero CardModelId is filled from the fixed card id before the card is drawn.
        if (mercenaryVo.CardModelId == 0)
            mercenaryVo.CardModelId = mercenaryVo.FixedData.CardId;
        bool isHero = mercenaryVo.FixedData.CardType == CardDataType.Hero;
        AtlasType atlastype = isHero ? AtlasType.HeroicModel : AtlasType.SoldierModel;

        SpriteProxy.SetSpriteProxy(spriteIcon, atlastype);
        // Counts whole hours held. The reward per hour is quality plus star plus 10, and less than
        // one hour still counts as one. Example: quality 3, star 2 and 7300 s held give hour 2, so
        // the label shows 30.
        hour = leftTime / 3600;

        if (hour ==0)
        {
            labelReward.text = LS.Str("gang_get") + (mercenaryVo.CardQuality + mercenaryVo.CardStar + 10).ToString();
        }
        else
        {
            labelReward.text = LS.Str("gang_get") + ((mercenaryVo.CardQuality + mercenaryVo.CardStar + 10)*hour).ToString();
        }
        
        labelNum.text = mercenaryVo.FixedData.Provision.ToString();

        spriteIcon.spriteName = mercenaryVo.FixedData.CardId.ToString();
        // The frame sprite follows the card quality; ResetInfo puts back the plain frame.
        spriteKuang.spriteName = Util.Instance.GetItemFrameSpriteNameByQualityV6(mercenaryVo.CardQuality);
        UpdateStars(mercenaryVo.CardStar);

    }
    /// <summary>
    /// 重置为待派出的信息
    /// </summary>
    public void ResetInfo()
    {
        spriteIcon.gameObject.SetActive(false);
        buttonBack.gameObject.SetActive(false);
        spriteBG1.gameObject.SetActive(false);
        spriteAdd.GetComponent<BoxCollider>().enabled = true;
        labelTime.gameObject.SetActive(false);
        labelLimit.gameObject.SetActive(true);
        labelTile.gameObject.SetActive(true);
        // The icon's sprite and stars are left as they were, hidden along with the icon.
        spriteKuang.spriteName = "Frame-box-bai";
    }

    void UpdateStars(int StarNum)
    {
        for (int i = 0, max = spriteStars.Length; i < max; i++)
        {
            // Shows the first StarNum stars; values above 5 show all of them, and zero or less
            // shows none.
            spriteStars[i].gameObject.SetActive(i < StarNum);
        }
    }
}

/*
 * Plays the card star-up result: a card prefab is filled from a CardVO and two effect prefabs are
 * spawned under it. The card then slides and shakes, and the attack, hp and fighting values count
 * up to their totals. SetCardUpStart stores those totals and starts two coroutines:
 * CardEntityEffect for the movement and counters, and PlayCardUpStartEffect for the timed star
 * effect. The background collider that closes the panel is disabled by SetCardUpStart and
 * re-enabled by CardEntityEffect two seconds after the values appear. OnClickClose restores the
 * positions and destroys the remaining effect, so the next call rebuilds it.
 */
using Civil.Const;
using Civil.Data.Card;
using Civil.Data.Skill;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 卡牌升星界面
/// </summary>
public class CardUpStartPanel : JallavanDialogBase
{
    /// <summary>
    /// Seconds the first effect plays before the card shake and the counters begin.
    /// </summary>
    private const float cardUpStartDelay = 3.0f;
    /// <summary>
    /// cardHp, cardAtk and cardSword hold the running counter values, and atkTotal, hpTotal and
    /// swordTotal are their targets. count holds the number of one-second ticks of
    /// CardTweenStartTimes.
    /// </summary>
    int cardHp;
    int cardAtk;
    int cardSword;
    int count;
    int atkTotal;
    int hpTotal;
    int swordTotal;

    GameObject propertyObj; //属性界面
    GameObject upStartEffect0;  //卡牌升星特效
    GameObject upStartEffect1;  //卡牌特效

    GameObject bgGameObj;   //背景遮照
    Transform transCardPrefab;  //卡牌预设体

    UILabel lblAtk;
    UILabel lblVitality;
    UILabel lblFight;

    CardVO startCardVo;
    CardPrefabInfoManager cardPrefabInfoManager;

    protected override void Initialize()
    {

        propertyObj = Find("propertyObj") as GameObject;
        bgGameObj = Find("SpriteBg1") as GameObject;
        transCardPrefab = (Find("cardPrefabObj") as GameObject).transform;
        lblAtk = Find("Atk_value") as UILabel;
        lblVitality = Find("Vitality_value") as UILabel;
        lblFight = Find("Fighting_value") as UILabel;
        (Find("Atk_Label") as UILabel).text = LS.Str("troop_atk");
        (Find("Vitality_Label") as UILabel).text = LS.Str("troop_hp_value");
        (Find("Fighting_Label") as UILabel).text = LS.Str("troop_score_value");

        UIEventListener.Get(bgGameObj).onClick += OnClickClose;
    }

    /// <summary>
    /// 初始化卡牌信息
    /// </summary>
    /// <param name="cardVo"></param>
    public void SetCardUpStart(CardVO cardVo)
    {
        if (cardVo == null)
            return;

        startCardVo = cardVo;
        // Disabled first so clicks on the background are ignored until CardEntityEffect enables
        // the collider again.
        bgGameObj.GetComponent<BoxCollider>().enabled = false;

        SetCardPrefab();
        // Each effect is only created when its field is null. upStartEffect0 is cleared in
        // OnClickClose and upStartEffect1 in PlayCardUpStartEffect.
        if (upStartEffect0 == null)
        {
            GameObject obj = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIkpsx02", transCardPrefab.gameObject);
            obj.SetActive(false);
            upStartEffect0 = obj;
            StartCoroutine(CardEntityEffect(obj));  
        }
        if (upStartEffect1 == null)
        {
            GameObject obj = ResourceLoader.Instantiate("Effects/YT_pre/Effect_UIkpsx01", transCardPrefab.gameObject);
            obj.SetActive(false);   //升星特效
            upStartEffect1 = obj;
            StartCoroutine(PlayCardUpStartEffect());  
        }
        // These are assigned after the coroutines start, which is still in time, because both
        // coroutines yield before the totals are read.
        atkTotal = startCardVo.SumAtk(1);       //合计攻击
        hpTotal = startCardVo.SumHp(1);         //合计生命
        swordTotal = startCardVo.CardSword;
    }

    /// <summary>
    /// 设置卡牌预设
    /// </summary>
    void SetCardPrefab()
    {
        // The card prefab is created once and reused; later calls only refresh its info through
        // UpdateInfo.
        if (cardPrefabInfoManager == null)
        {
            //创建预设体
            GameObject card = ResourceLoader.Instantiate(Util.Instance.cardPrefabPath, transCardPrefab.gameObject);
            //添加脚本
            cardPrefabInfoManager = NGUITools.AddMissingComponent<CardPrefabInfoManager>(card);
            transCardPrefab.transform.localPosition = new Vector3(8f, 56f, 0f);
        }
        cardPrefabInfoManager.UpdateInfo(startCardVo, 2,1);
    }

    /// <summary>
    /// 卡牌实例化特效
    /// </summary>
    /// <param name="effectGo"></param>
    /// <returns></returns>
    IEnumerator CardEntityEffect(GameObject effectGo)
    {
        if (upStartEffect0 != null)
        {
            // The counters are reset here so that each run counts up from zero.
            cardHp = 0;
            cardAtk = 0;
            cardSword = 0;
            count = 0;
            yield return new WaitForSeconds(0.2f);
            TweenPosition.Begin(transCardPrefab.gameObject, 0.2f, new Vector3(0, 10, 0));
            yield return new WaitForSeconds(0.1f);

            //显示特效
            upStartEffect0.SetActive(true);
            lblAtk.text = string.Empty;
            lblVitality.text = string.Empty;
            lblFight.text = string.Empty;

            yield return new WaitForSeconds(cardUpStartDelay);

            //卡牌抖动的动画
            TweenPosition.Begin(transCardPrefab.gameObject, 0.1f, new Vector3(-250, 0, 0));
            yield return new WaitForSeconds(0.2f);
            TweenPosition.Begin(transCardPrefab.gameObject, 0.1f, new Vector3(-247f, 0, 0));
            yield return new WaitForSeconds(0.1f);

            propertyObj.gameObject.SetActive(true);
            OnEffectFinishHandle();


            // Closing becomes possible again two seconds after the counters start.
            yield return new WaitForSeconds(2f); //2秒后关闭点击无效状态
            bgGameObj.GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// 特效播放完后开始文本计数
    /// </summary>
    void OnEffectFinishHandle()
    {
        // The three counters tick every 0.02 s, and CardTweenStartTimes runs once per second as a
        // time cap.
        InvokeRepeating("CardAtkTween", 0, 0.02f);
        InvokeRepeating("CardHpTween", 0, 0.02f);
        InvokeRepeating("CardSwordTween", 0, 0.02f);
        InvokeRepeating("CardTweenStartTimes", 0, 1f);
    }
    void CardTweenStartTimes()
    {
        // The first call at 0 s raises count to 1, then to 2 at 1 s and 3 at 2 s. The call at 3 s
        // finds count above 2, stops all four invokes and sets the labels to their totals, so
        // counting lasts about three seconds at most.
        if (count > 2)
        {
            CancelInvoke("CardTweenStartTimes");
            CancelInvoke("CardHpTween");
            CancelInvoke("CardAtkTween");
            CancelInvoke("CardSwordTween");
            lblAtk.text = atkTotal.ToString();
            lblVitality.text = hpTotal.ToString();
            lblFight.text = swordTotal.ToString();
        }
        else
        {
            count++;
        }
    }
    void CardHpTween()
    {
        //卡牌生命值总和
        cardHp += 3;
        lblVitality.text = cardHp.ToString();
        if (cardHp >= hpTotal)
        {
            lblVitality.text = hpTotal.ToString();
            CancelInvoke("CardHpTween");
        }
    }
    void CardAtkTween()
    {
        //卡牌攻击值总和
        cardAtk += 3;
        lblAtk.text = cardAtk.ToString();
        if (cardAtk >= atkTotal)
        {
            lblAtk.text = atkTotal.ToString();
            CancelInvoke("CardAtkTween");
        }
    }
    void CardSwordTween()
    {
        //卡牌战斗力
        cardSword += 3;
        lblFight.text = cardSword.ToString();
        if (cardSword >= swordTotal)
        {
            lblFight.text = swordTotal.ToString();
            CancelInvoke("CardSwordTween");
        }
    }

    /// <summary>
    /// 播放卡牌升星动画
    /// </summary>
    /// <returns></returns>
    IEnumerator PlayCardUpStartEffect()
    {
        // Shows the star effect 0.3 s in, destroys it 3 s later and clears the field, so a later
        // SetCardUpStart creates a fresh one.
        if (upStartEffect1 != null)
        {
            yield return new WaitForSeconds(0.3f);
            upStartEffect1.SetActive(true);
            yield return new WaitForSeconds(3f);
            GameObjectUtility.DestoryGameObject(upStartEffect1, false);
            upStartEffect1 = null;
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go"></param>
    void OnClickClose(GameObject go)
    {
        // Restores the card position set in SetCardPrefab and hides and recentres the stats, so
        // the next run starts from the same layout.
        transCardPrefab.transform.localPosition = new Vector3(8,56,0);
        propertyObj.gameObject.SetActive(false);
        propertyObj.transform.localPosition = Vector3.zero;
        GameObjectUtility.DestoryGameObject(upStartEffect0, false);
        upStartEffect0 = null;
        Close();
    }
}

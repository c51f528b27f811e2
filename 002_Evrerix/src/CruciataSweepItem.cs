/*
 * CruciataSweepItem animates one sweep round: the round label slides in from 600 to the left, the
 * exp and gold box from 600 to the right, and then reward icons pop in one at a time on a grid of
 * seven per row. When the grid is done it sets ItemHeight and broadcasts SweepBoardShow.
 * FlagItemMoving slides a flag off to x -500 and back to its slot on the flag_moving_* broadcasts
 * sent by CruciataPanel.
 */
using UnityEngine;
using Civil.Data.Cruciata;
using System.Collections;
using System.Collections.Generic;

public class CruciataSweepItem : MonoBehaviour
{
    UILabel label_times;
    GameObject itemPrefab;
    GameObject container;
    UILabel labelExp;
    UILabel labelGold;
    Transform expContainer;
    Vector3 expContainer_position;
    Vector3 label_times_position;
    Vector3 label_times_first_position;
    Vector3 expContainer_first_position;
    Vector3 scaleVector3 = Vector3.one * 1.3f;
    int lineNum = 7;
    public float ItemHeight = -175;
    public float detalTime = 0.1f;

    /// <summary>
    /// Caches resting positions and start points 600 off to each side, used as tween targets and
    /// start values.
    /// </summary>
    void Awake()
    {
        label_times = transform.FindChild("Sprite_Times/Label_Times").GetComponent<UILabel>();
        expContainer = transform.FindChild("Sprite_Times/ExpContainer");
        labelExp = expContainer.FindChild("Label_Exp").GetComponent<UILabel>();
        labelGold = expContainer.FindChild("Label_Gold").GetComponent<UILabel>();
        itemPrefab = transform.FindChild("CitySweepAward").gameObject;
        container = transform.FindChild("Container").gameObject;
        label_times_position = label_times.transform.localPosition;
        label_times_first_position = label_times_position;
        label_times_first_position.x -= 600;

        expContainer_position = expContainer.localPosition;
        expContainer_first_position = expContainer_position;
        expContainer_first_position.x += 600;
    }

    internal void Show(SweepVO sweepVo)
    {
        AudioManager.Play(AudioEnum.Audio_Low_Goods);
        label_times.text = LS.Str("file_cs_CruciataSweepItem_0") + sweepVo.index + LS.Str("file_cs_CruciataSweepItem_1");
        label_times.transform.localPosition = label_times_first_position;
        labelExp.text = sweepVo.exp.ToString();
        labelGold.text = sweepVo.gold.ToString();
        StartCoroutine(ShowAwardItem(sweepVo));

    }

    /// <summary>
    /// Each icon scales to 1.3 over 0.3*detalTime, back over another 0.3, and the next starts after
    /// a further 0.7, so each takes detalTime. Icons fill the grid in order: diamond, strategos
    /// exp, meritorious coin, cards, then items.
    /// </summary>
    IEnumerator ShowAwardItem(SweepVO sweepVo)
    {
        //播放出现效果
        LeanTween.moveLocalX(label_times.gameObject, label_times_position.x, detalTime).setEase(LeanTweenType.easeOutBack);
        yield return new WaitForSeconds(detalTime); //第一个词条播放完再播放下一个
        //显示经验铜钱
        labelExp.text = sweepVo.exp > 0 ? "+" + sweepVo.exp : "0";
        labelGold.text = sweepVo.gold > 0 ? "+" + sweepVo.gold : "0";
        //播放出现效果
        LeanTween.moveLocalX(expContainer.gameObject, expContainer_position.x, detalTime).setEase(LeanTweenType.easeOutBounce);
        yield return new WaitForSeconds(detalTime);

        int itemIndex = 0;
        //显示钻石奖励
        if (sweepVo.diamond > 0)
        {
            CitySweepAwardControl control = CreateItem(itemIndex++, container.gameObject);
            control.ShowDiamond(sweepVo.diamond);
            LeanTween.scale(control.gameObject, scaleVector3, detalTime * 0.3f);
            yield return new WaitForSeconds(detalTime * 0.3f);
            LeanTween.scale(control.gameObject, Vector3.one, detalTime * 0.3f);
            yield return new WaitForSeconds(detalTime * 0.7f); //第一个词条播放完再播放下一个
        }

        //显示军阶经验
        if (sweepVo.strategosExp > 0)
        {
            CitySweepAwardControl control = this.CreateItem(itemIndex++, container.gameObject);
            control.ShowStrategosExp(sweepVo.strategosExp);
            LeanTween.scale(control.gameObject, scaleVector3, detalTime * 0.3f);
            yield return new WaitForSeconds(detalTime * 0.3f);
            LeanTween.scale(control.gameObject, Vector3.one, detalTime * 0.3f);
            yield return new WaitForSeconds(detalTime * 0.7f); //第一个词条播放完再播放下一个
        }

        //显示功勋奖励
        if (sweepVo.meritoriousCoin > 0)
        {
            CitySweepAwardControl control = this.CreateItem(itemIndex++, container.gameObject);
            control.ShowDebris(sweepVo.meritoriousCoin);
            LeanTween.scale(control.gameObject, scaleVector3, detalTime * 0.3f);
            yield return new WaitForSeconds(detalTime * 0.3f);
            LeanTween.scale(control.gameObject, Vector3.one, detalTime * 0.3f);
            yield return new WaitForSeconds(detalTime * 0.7f); //第一个词条播放完再播放下一个
        }

        //卡牌
        int count = sweepVo.cards.Count;
        for (int i = 0; i < count; i++)
        {
            Civil.Data.Card.CardVO card = sweepVo.cards[i];
            CitySweepAwardControl control = this.CreateItem(itemIndex++, container.gameObject);
            control.ShowItem(card.CardModelId, card.CardItemNum, card.CardQuality);
            LeanTween.scale(control.gameObject, scaleVector3, detalTime * 0.3f);
            yield return new WaitForSeconds(detalTime * 0.3f);
            LeanTween.scale(control.gameObject, Vector3.one, detalTime * 0.3f);
            yield return new WaitForSeconds(detalTime * 0.7f); //第一个词条播放完再播放下一个
        }

        //其他道具
        count = sweepVo.list.Count;
        for (int i = 0; i < count; i++)
        {
            ItemVo good = sweepVo.list[i];
            CitySweepAwardControl control = this.CreateItem(itemIndex++, container.gameObject);
            control.ShowItem(good.itemModelId, good.numb, good.quality);
            LeanTween.scale(control.gameObject, scaleVector3, detalTime * 0.3f);
            yield return new WaitForSeconds(detalTime * 0.3f);
            LeanTween.scale(control.gameObject, Vector3.one, detalTime * 0.3f);
            yield return new WaitForSeconds(detalTime * 0.7f); //第一个词条播放完再播放下一个
        }

        //播放结束 
        yield return new WaitForSeconds(detalTime * 3);
        // Row count times -140: 9 icons give ceil(9/7)=2, so -280; with no icons it is 0. It is
        // set before the broadcast below.
        ItemHeight = -140 * Mathf.Ceil(itemIndex * 1.0f / lineNum);
        Messenger.Broadcast(CruciataEvent.SweepBoardShow.ToString());
    }
    /// <summary>
    /// Slot i sits at column i%7 and row floor(i/7), spacex apart on both axes: i=9 gives (240,
    /// -120).
    /// </summary>
    CitySweepAwardControl CreateItem(int i, GameObject go, int spacex = 120)
    {
        GameObject item = NGUITools.AddChild(go, itemPrefab);
        CitySweepAwardControl control = item.AddComponent<CitySweepAwardControl>();
        item.SetActive(true);
        item.transform.localPosition = new Vector3(spacex * (i % lineNum), -spacex * (Mathf.FloorToInt(i * 1.0f / lineNum)));
        item.transform.parent = go.transform;
        return control;
    }

}


public class FlagItemMoving : MonoBehaviour
{

    public bool m_startFold;//刚开始是否归位
    /// <summary>
    /// Where unfold returns the flag; set at Awake, re-read on flag_moving_finish, replaced on
    /// flag_moving_start.
    /// </summary>
    private Vector3 m_originPos;
    private Vector3 m_to;
    private float[] Pos_x = new float[] { -235, 38, 314 };

    public bool m_isFold { get; private set; }

    void UpdatePosition()
    {
        m_originPos = transform.localPosition;
    }

    void Awake()
    {
        UpdatePosition();
        // Off-screen point that fold moves the flag to.
        m_to = new Vector3(-500, -2, 0);
        if (m_startFold)
        {
            m_isFold = m_startFold;
            transform.localPosition = m_to;
        }
        Messenger.AddListener("flag_moving_L", fold);
        Messenger.AddListener("flag_moving_R", unfold);
        Messenger.AddListener("flag_moving_finish", OnFunctionOpen);
        Messenger.AddListener("flag_moving_start", onMovingStar);
    }

    void OnFunctionOpen()
    {
        UpdatePosition();
    }

    /// <summary>
    /// Removes the four handlers added in Awake, so broadcasts stop reaching this object once it is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        Messenger.RemoveListener("flag_moving_L", fold);
        Messenger.RemoveListener("flag_moving_R", unfold);
        Messenger.RemoveListener("flag_moving_finish", OnFunctionOpen);
        Messenger.RemoveListener("flag_moving_start", onMovingStar);
    }

    /// <summary>
    /// Takes the name's last character as a 1-based slot: ContainerFlag_Item2 gives Pos_x[1] = 38.
    /// Any other ending makes the parse or the index fail.
    /// </summary>
    void onMovingStar()
    {
        string str = gameObject.name;
        string str1 = gameObject.name.Substring(str.Length - 1, 1);
        int _index = int.Parse(str1);
        m_originPos = new Vector3(Pos_x[_index - 1], 0, 0);
    }
    /// <summary>
    /// Inactive flags are left alone. The flag hides when the 0.3 s tween completes, while m_isFold
    /// turns true at once.
    /// </summary>
    void fold()
    {
        if (!gameObject.activeSelf) return;
        LeanTween.moveLocal(gameObject, m_to, 0.3f).onComplete = delegate
        {
            gameObject.SetActive(false);
        };
        m_isFold = true;
    }

    /// <summary>
    /// Only flags already active move back, so CruciataPanel activates flags that have fort data
    /// before broadcasting; the rest stay hidden.
    /// </summary>
    void unfold()
    {
        if (!gameObject.activeSelf) return;
        gameObject.SetActive(true);
        Debug.LogError("---------name:" + gameObject.name + "-----------pos:" + m_originPos);
        LeanTween.moveLocal(gameObject, m_originPos, 0.2f);
        m_isFold = false;
    }
}

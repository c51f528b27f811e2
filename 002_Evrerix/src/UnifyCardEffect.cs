/*
 * Plays a reveal sequence for a list of cards, one card per background click, then hides itself
 * and calls onFinish. Show accepts either award records or plain card ids, resets the index and
 * plays the first card at once. OnClickBG then steps through the same list until cardCount is
 * reached. Each card is drawn by the shared CardPrefabInfoManager and brought in by a
 * spin-and-grow tween, which ResetCard rewinds first.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using deponame;
using cambrian;

public class UnifyCardEffect : MonoBehaviour 
{
    public delegate void OnFinish();
    public OnFinish onFinish;

    float duration = 0.3f;

    CardPrefabInfoManager manager;
    TweenRotation tweenRotation;
    TweenScale tweenScale;
    GameObject bg;
    List<UnifyAwardPanel.UnifyAwardVo> cardList;
    List<int> cardIdList;
    int cardCount;
    int cardIndex;

	void Awake () 
    {
        // The card prefab and both tweens are built only once per component; each tween runs 0.3
        // s, one spinning from 720 degrees on z to rest and the other growing from 0.01 to full
        // size.
        if (manager == null)
        {
            manager = Util.Instance.GetComponent<CardPrefabInfoManager>(this.gameObject, "Prefabs/Card/CardPrefab");

            tweenRotation = NGUITools.AddMissingComponent<TweenRotation>(manager.gameObject);
            tweenRotation.enabled = false;
            tweenRotation.duration = duration;
            tweenRotation.from = new Vector3(0, 0, 720);
            tweenRotation.to = Vector3.zero;

            tweenScale = NGUITools.AddMissingComponent<TweenScale>(manager.gameObject);
            tweenScale.enabled = false;
            tweenScale.duration = duration;
            tweenScale.from = new Vector3(0.01f, 0.01f, 1f);
            tweenScale.to = Vector3.one;
        } 
        bg = transform.Find("Sprite_BG").gameObject;

        UIEventListener.Get(bg).onClick = OnClickBG;
	}

    /// <summary>
    /// Each Show overload clears the other list, since OnClickBG checks whether cardList is null to
    /// choose the play method. The list must have at least one entry, because index 0 is played
    /// immediately.
    /// </summary>
    public void Show(List<UnifyAwardPanel.UnifyAwardVo> mCardList)
    {
        cardIndex = 0;
        cardList = mCardList;
        cardIdList = null;
        cardCount = cardList.Count;
        NGUITools.SetActive(this.gameObject, true);

        PlayByCardList();
    }

    public void Show(List<int> mCardIdList)
    {
        cardIndex = 0;
        cardIdList = mCardIdList;
        cardList = null;
        cardCount = cardIdList.Count;
        NGUITools.SetActive(this.gameObject, true);

        PlayByCardIdList();
    }

    void PlayByCardList()
    {
        ResetCard();

        var data = cardList[cardIndex];

        int cardId = int.Parse(data.IconSpriteName);
        Civil.Const.CardSkillDataVO cardVo = Civil.Data.Skill.SkillDataManager.GetCardSkill(cardId);
        Civil.Data.Card.CardVO vo = new Civil.Data.Card.CardVO();
        vo.FixedData = cardVo;

        manager.UpdateInfo(vo, 1, 1);

        tweenRotation.PlayForward();
        tweenScale.PlayForward();
    }

    void PlayByCardIdList()
    {
        ResetCard();

        var cardId = cardIdList[cardIndex];
        Civil.Const.CardSkillDataVO cardVo = Civil.Data.Skill.SkillDataManager.GetCardSkill(cardId);
        Civil.Data.Card.CardVO vo = new Civil.Data.Card.CardVO();
        vo.FixedData = cardVo;

        manager.UpdateInfo(vo, 1, 1);

        tweenRotation.PlayForward();
        tweenScale.PlayForward();
    }

    void Close()
    {
        ResetCard();

        // Clears the same list object that was passed to Show, so the caller's list is emptied
        // too.
        if (cardList != null) { cardList.Clear(); }

        if (onFinish != null) { onFinish(); }

        NGUITools.SetActive(this.gameObject, false);
    }

    void OnClickBG(GameObject go)
    {
        cardIndex++;

        // With 3 cards, for example, the third click raises cardIndex to 3, which resets it and
        // closes.
        if (cardIndex >= cardCount)
        {
            cardIndex = 0;
            Close();
        }
        else if (cardList != null)
        {
            PlayByCardList();
        }
        else
        {
            PlayByCardIdList();
        }
    }

    void ResetCard()
    {
        tweenRotation.ResetToBeginning();
        tweenScale.ResetToBeginning();
        // Sets the card to the tween's start scale so it does not appear at full size before
        // PlayForward runs.
        manager.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
    }
}

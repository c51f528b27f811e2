/*
 * Lays out one card category's lineup cells under a title, in rows of six, and sizes the container
 * to fit them. SetList is a coroutine: it stores the list, sets the title and height, waits a
 * frame, then refills the cells it already has and creates new ones as needed, yielding every
 * other creation so instantiation is spread over several frames. Cells left over from a longer
 * earlier list are hidden, not destroyed. UpdateList only refreshes the existing cells from the
 * stored list. ParControl should be set before SetList creates cells, because each new cell
 * receives it.
 */
using System.Collections;
using System.Collections.Generic;
using Civil.Data.Card;
using UnityEngine;

public class BattleLineupContainerControl : MonoBehaviour
{
    private List<CardVO> _cardList = new List<CardVO>();
    private UILabel label_title;
    private int lineNum = 6;
    private int lineHeight = 120;
    private int lineWeight = 120;
    private List<BattleLineupCardControl> lineupCardList = new List<BattleLineupCardControl>();
    private Transform container;
    private int containerHeight = 0;
    private BattleLineupPanel parControl;

    public BattleLineupPanel ParControl
    {
        set
        {
            this.parControl = value;
        }
    }

    public int ContainerHeight
    {
        get
        {
            return containerHeight;
        }
    }

    private void Awake()
    {
        label_title = transform.FindChild("Sprite_Line/Label_Title").GetComponent<UILabel>();
        container = transform.FindChild("Container");
    }

    public void UpdateList()
    {
        // Indexes lineupCardList with the stored list's count, so it expects SetList to have
        // already built a cell for every entry.
        int num = _cardList.Count;
        for (int i = 0; i < num; i++)
        {
            if (lineupCardList[i] == null)
                continue;

            lineupCardList[i].SetData(_cardList[i]);
        }
    }

    public IEnumerator SetList(List<Civil.Data.Card.CardVO> cardlist, GameObject itemPrefab, LineupCardType cardType = default(LineupCardType))
    {
        // Naming the object after the category makes each container identifiable in the hierarchy.
        gameObject.name = cardType.ToString();
        _cardList = cardlist;
        label_title.text = GetCardTypeTitle(cardType);

        // Cells are never removed when the list shrinks; surplus cells are hidden instead.
        int oldNum = lineupCardList.Count;
        int newNum = cardlist.Count;

        // Rows are rounded up: 13 cards fill ceil(13 / 6) = 3 rows, so 360, and containerHeight
        // becomes 410; an empty list still gives max(0, 20) + 50 = 70.
        int t_lineHeight = Mathf.CeilToInt(newNum * 1f / lineNum) * lineHeight;
        containerHeight = Mathf.Max(t_lineHeight, 20) + 50;

        yield return new WaitForEndOfFrame();
        for (int i = 0; i < newNum; i++)
        {
            if (i < oldNum)
            {
                if (lineupCardList[i] == null)
                    continue;

                lineupCardList[i].gameObject.SetActive(true);
                lineupCardList[i].SetData(_cardList[i]);
            }
            else
            {
                GameObject go = NGUITools.AddChild(container.gameObject, itemPrefab);
                go.SetActive(true);
                BattleLineupCardControl control = ScriptManager.Instance.LoadScriptBehaviour<BattleLineupCardControl>(go);
                control.SetParControl(parControl);
                control.Initialize();
                // Column is i % 6 and row is i / 6: card 7 lands at x = 1 * 120 - 70 = 50 and y =
                // -50 - 1 * 120 = -170.
                control.transform.localPosition = new Vector2(i % lineNum * lineWeight - 70, -50 - i / lineNum * lineHeight);

                control.SetData(_cardList[i]);
                lineupCardList.Add(control);

                //每添加2个卡片后暂停，等一帧
                if (i % 2 == 0)
                    yield return new WaitForEndOfFrame();
            }
        }

        for (int i = newNum; i < oldNum; i++)
        {
            if (lineupCardList[i] != null)
                lineupCardList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Any category not listed here gets an empty title; the mercenary title is built from two
    /// localized strings.
    /// </summary>
    private static string GetCardTypeTitle(LineupCardType cardType)
    {
        string title = string.Empty;

        switch (cardType)
        {
            case LineupCardType.TROOP:
                title = LS.Str("file_cs_BattleLineupContainerControl_0");
                break;
            case LineupCardType.SKILL:
                title = LS.Str("file_cs_BattleLineupContainerControl_1");
                break;
            case LineupCardType.MERCENARY:
                title = LS.Str("gang_yongbing") + LS.Str("lineup_pai");
                break;
        }

        return title;
    }
}

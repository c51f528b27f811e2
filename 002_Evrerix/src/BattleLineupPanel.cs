/*
 * Show builds the slot controls once, then refreshes. SetPanel picks which strategos is current.
 * Refresh fills each slot from that strategos's lineup list and rebuilds both card lists from the
 * player's cards. The lineup list is the held-card list while GameCommonValue.IsInCityWar is set,
 * else the normal card list, and OnRentMercenary edits it through BattleLineDataModel. OnStart
 * saves it and closes and fights only once the server accepts; with no current strategos it closes
 * and fights at once.
 */
using System.Collections.Generic;
using Civil.Const;
using Civil.Data.Card;
using Civil.Data.Strategos;
using UnityEngine;

/// <summary>
/// The lineup window: the current strategos's placed cards in numbered slots ("Slot1".."SlotN"
/// under "EquipedCards"), and the player's troop and skill cards to place ("TroopContainer",
/// "SkillContainer", template "CardItem"). Placing or removing a card refreshes both. "Button_Start" saves the
/// lineup and, once the server accepts it, starts the fight the opening mode set (GlobalData.StartFightFun); "Button_Close" closes it.
/// </summary>
public class BattleLineupPanel : JallavanDialogBase
{
    public bool waitEquip;
    public List<int> strategosIds = new List<int>();
    private BattleLineupContainerControl troopContainer;
    private BattleLineupContainerControl skillContainer;
    private GameObject cardItem;
    private readonly List<BattleLineupEquipedCardControl> slots = new List<BattleLineupEquipedCardControl>();

    protected override void Initialize()
    {
        base.Initialize();
        troopContainer = Container("TroopContainer");
        skillContainer = Container("SkillContainer");
        cardItem = Find("CardItem") as GameObject;
        UIEventListener.Get((Find("Button_Start") as UIButton).gameObject).onClick = OnStart;
        UIEventListener.Get((Find("Button_Close") as UIButton).gameObject).onClick = go => Close();
    }

    /// <summary>Wraps the numbered slots once the window shows, when their controls are awake.</summary>
    private void BuildSlots()
    {
        Transform equiped = FindTransform(transform, "EquipedCards");
        // Slots are built only once. A later Show finds them already in the list and skips.
        if (equiped == null || slots.Count > 0)
            return;
        // Counts up from Slot1 and stops at the first missing number. With Slot1 to Slot6 present
        // and Slot7 absent there are six slots; if Slot3 were missing, only two.
        for (int i = 1; ; i++)
        {
            Transform slot = equiped.Find("Slot" + i);
            if (slot == null)
                break;
            BattleLineupEquipedCardControl control = slot.gameObject.AddMissingComponent<BattleLineupEquipedCardControl>();
            control.SetIndex(i, slot.gameObject.AddMissingComponent<GameDragDropItem>(), this);
            slots.Add(control);
        }
    }

    protected override void Show()
    {
        base.Show();
        BuildSlots();
        Refresh();
    }

    /// <summary>The strategos the city war lets the player choose from; the lineup's strategos is one of them.</summary>
    public void SetPanel(List<int> ids)
    {
        // A null list becomes empty. If there is no current strategos, or it is not among the
        // offered ids, the first offered id becomes current. Example: ids [4, 7] with current 9
        // switch to 4; with current 7 it stays.
        strategosIds = ids ?? new List<int>();
        StrategosItemVO current = CurrentStrategos();
        if (strategosIds.Count > 0 && (current == null || !strategosIds.Contains(current.StrategosId)))
            GlobalData.Strategosvo.CurrentStrategos = GlobalData.Strategosvo.GetStrategosById(strategosIds[0]);
        Refresh();
    }

    private void OnStart(GameObject go)
    {
        StrategosItemVO strategos = CurrentStrategos();
        // The fight action is read at the press, so the save's callback starts the fight set now,
        // even if StartFightFun changes before the answer.
        System.Action fight = GlobalData.StartFightFun;
        System.Action start = () =>
        {
            Close();
            if (fight != null)
                fight();
        };
        // Without a current strategos nothing is saved; the window closes and the fight starts at
        // once.
        if (strategos != null)
            BattleLineDataModel.Instance.Save(strategos.StrategosId, LineupList(), start);
        else
            start();
    }

    public void OnEquipCard(BattleLineupCardControl control)
    {
        // A placed card ends the wait for placing, and the slots and card lists are redrawn.
        waitEquip = false;
        Refresh();
    }

    public void OnUnEquipCard(BattleLineupEquipedCardControl control)
    {
        Refresh();
    }

    public void OnRentMercenary(BattleLineupCardControl control)
    {
        // Needs a current strategos. The rented card fills the first empty (null) place of the
        // lineup list, or is appended when there is none.
        BattleLineDataModel.Instance.EmbattleWithMercenary(CurrentStrategos().StrategosId, control.Cardvo, LineupList(), true);
        Refresh();
    }

    public void OnShowCard(CardVO card, bool show)
    {
        if (show)
            ApplicationGlobal.tooltip.TooltipCardInfo(card);
        else
            ApplicationGlobal.tooltip.CloseBattleTooltip();
    }

    private BattleLineupContainerControl Container(string name)
    {
        GameObject go = Find(name) as GameObject;
        if (go == null)
            return null;
        BattleLineupContainerControl container = go.AddMissingComponent<BattleLineupContainerControl>();
        container.ParControl = this;
        return container;
    }

    private StrategosItemVO CurrentStrategos()
    {
        return GlobalData.Strategosvo.CurrentStrategos;
    }

    private List<object> LineupList()
    {
        StrategosItemVO strategos = CurrentStrategos();
        // The strategos must not be null here; in the city war the held cards form the lineup,
        // otherwise the normal card list.
        return GameCommonValue.IsInCityWar ? strategos.GetHoldCardList() : strategos.GetCardList();
    }

    private void Refresh()
    {
        if (CurrentStrategos() == null)
            return;
        List<object> lineup = LineupList();
        // Slot i shows lineup entry i. Slots past the list's end, and null places left by removed
        // cards, show empty. Example: six slots and lineup [A, null, B] give A, empty, B, empty,
        // empty, empty.
        for (int i = 0; i < slots.Count; i++)
            slots[i].SetData(i < lineup.Count ? lineup[i] : null);
        if (cardItem == null)
            return;
        List<CardVO> troops = new List<CardVO>();
        List<CardVO> skills = new List<CardVO>();
        foreach (CardVO card in GlobalData.PlayerVo.GetCardsList())
        {
            // Cards without fixed table data go into neither list. Skill cards go to skills; every
            // other type goes to troops.
            if (card.FixedData == null)
                continue;
            (card.FixedData.CardType == CardDataType.Skill ? skills : troops).Add(card);
        }
        // Each container fills itself as a coroutine run on this panel, and a missing container is
        // skipped.
        if (troopContainer != null)
            StartCoroutine(troopContainer.SetList(troops, cardItem, LineupCardType.TROOP));
        if (skillContainer != null)
            StartCoroutine(skillContainer.SetList(skills, cardItem, LineupCardType.SKILL));
    }
}

/*
 * Drives the red-dot hint on the daily card bag button. It listens for CardBagUpdate from Awake to
 * OnDestroy and shows goHint while card extraction is open and the diamond or gold draw has a
 * timer at or below zero with count remaining.
 */
using Civil.Data;
using UnityEngine;

public class ItemButtonDailyCardBag : BaseRedTips
{
    protected override void Awake()
    {
        base.Awake();
        Messenger.AddListener(CardSystemEvent.CardBagUpdate.ToString(), OnUpdateRedTips);
    }
    /// <summary>
    /// Once true, the state stays cached; while it is false, it is queried again on each read.
    /// </summary>
    private bool IsOpen
    {
        get
        {
            if (!isOpen)
            {
                isOpen = GlobalData.FunctionOpenVO.GetState(EFunctions.CARD_EXTRACT);
            }
            return isOpen;
        }
    }
    protected override void OnUpdateRedTips()
    {
        if (IsOpen)
        {
            // For example, DiamondTime 0 with DiamondCount 1 shows the hint even when the gold
            // draw is still on its timer.
            if ((GlobalData.PlayerVo.DiamondTime <= 0 && GlobalData.PlayerVo.DiamondCount > 0)
                || (GlobalData.PlayerVo.GoldTime <= 0 && GlobalData.PlayerVo.GoldCount > 0))
            {
                goHint.SetActive(true);
                return;
            }
        }
        goHint.SetActive(false);
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        Messenger.RemoveListener(CardSystemEvent.CardBagUpdate.ToString(), OnUpdateRedTips);
    }
}

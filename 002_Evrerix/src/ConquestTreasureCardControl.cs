/*
 * Shows a card reward inside the treasure-opening panel. Initialize builds a card prefab under
 * this object. ShowTreasureAward fills the card, name and count from the player's card data, then
 * runs MoveCard. MoveCard reveals the pieces in timed steps; at the end it calls back into the
 * parent panel to update the box effect and re-enable clicks.
 */
using System.Collections;
using Civil.Data.Card;
using Civil.Data.Reward;
using Civil.Model;
using Civil.Network.Package.EquipPackage;
using UnityEngine;

public class ConquestTreasureCardControl : WindowControl
{
    private Transform cardTrans;
    private GameObject spriteBg;
    private UILabel cardName;
    private UILabel cardNum;
    private TweenScale tweenScale;
    private TweenPosition tweenPosition;
    /// <summary>
    /// Set by ParentCardItem; it must be set before ShowTreasureAward, because MoveCard calls into
    /// it.
    /// </summary>
    private ConquestOpenTreasurePanel parenPanel;
    private CardPrefabInfoManager cardManager;
    

    private Vector3 toVector3 = new Vector3(0, 0, -500);
    private Vector3 fromVector3 = new Vector3(510, 30, -500);

    public ConquestTreasureCardControl()
    {
       
    }

    public override void Initialize()
    {

        base.Initialize();
        // The card prefab is instantiated under this object, and a CardPrefabInfoManager is
        // ensured on it so the card can be filled.
        cardManager = ResourceLoader.Instantiate("Prefabs/Card/CardPrefab", gameObject).AddMissingComponent<CardPrefabInfoManager>();
        cardTrans = cardManager.transform;
        spriteBg = transform.FindChild("CardInfo/SpriteBg").gameObject;
        cardName = transform.FindChild("CardInfo/SpriteBg/cardName").GetComponent<UILabel>();
        cardNum = transform.FindChild("CardInfo/cardNum").GetComponent<UILabel>();
        tweenScale = gameObject.GetComponent<TweenScale>();
        tweenPosition = gameObject.GetComponent<TweenPosition>();
  
    }

    public void ParentCardItem(ConquestOpenTreasurePanel parPanel)
    {
        parenPanel = parPanel;
    }

    public void ShowTreasureAward(RewardList reward)
    {
        gameObject.SetActive(true);

        // reward.id is a card model id looked up in the player's own cards. A new CardVO with
        // quality forced to 1 is built for display only, so the player's card object is not
        // changed.
        CardVO cardVo = GlobalData.PlayerVo.GetCardVoByModelId(reward.id);

        CardVO vo = new CardVO();
        vo.CardModelId = cardVo.CardModelId;
        vo.ConvertNum = cardVo.ConvertNum;
        vo.CardQuality = 1;
        vo.FixedData = cardVo.FixedData;
        cardManager.UpdateInfo(vo, 1, 0);
        cardName.text = cardVo.FixedData.Name;
        // Shown as " *" plus the count, for example " *3".
        cardNum.text = " *" + reward.count;

        // Hides the pieces after they are filled, so MoveCard reveals them from a hidden state.
        HideAll();

        StartCoroutine(MoveCard());
    }

    private void HideAll()
    {
   
        cardTrans.gameObject.SetActive(false);
        spriteBg.gameObject.SetActive(false);
        cardNum.gameObject.SetActive(false);
    }

    /// <summary>
    /// Tweens are reset to their start before playing, so each reward animates from the same pose.
    /// The reveal then follows 1.5 s, 0.3 s, 0.2 s, 0.2 s and 0.2 s waits, 2.4 s in all. Until
    /// ResetClickStatus at the end, the parent panel ignores clicks.
    /// </summary>
    IEnumerator MoveCard()
    {
        cardTrans.gameObject.SetActive(true);
        tweenPosition.ResetToBeginning();
        tweenScale.ResetToBeginning();

        yield return new WaitForSeconds(1.5f);
      
        tweenPosition.PlayForward();
        tweenScale.PlayForward();

        yield return new WaitForSeconds(0.3f);

        spriteBg.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.2f);

        cardNum.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.2f);

        parenPanel.UpdateTreasureState();

        yield return new WaitForSeconds(0.2f);

        parenPanel.ResetClickStatus();

    }

}

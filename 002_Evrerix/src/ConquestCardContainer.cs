/*
 * Shows one conquest grade as a titled block of card slots, four per row, and can replay the
 * unlock of those cards. SetData reads the grade's row from the conquest_grade table and decides
 * from GlobalData.ConqMng whether the grade's cards can be got. On its first call it creates one
 * ConquestCardItem per valid card id; later calls with isCreate false refill the same items in the
 * same order. ShowEffect plays an effect over each card, clears the manager's IsUpdateGrade flag,
 * reruns SetData without creating anything, then invokes the caller's callback. ConquestCardsPanel
 * stacks containers using the ContainerHeight that SetData sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ConquestCardContainer : ScriptBehaviour {

    private UILabel labelTitle;
    private ConquestCardPrefab prefabControl;
    private UITexture gradeTexture;

    private GameObject container;
    /// <summary>
    /// 将领数据
    /// </summary>
    private Dictionary<int, object> gradeData;

    private UnityEngine.Vector3 cardVector3 = new UnityEngine.Vector3(0, 24, 0);
    private int count;
    private int curLevel;
    /// <summary>
    /// 卡片列表
    /// </summary>
    private List<ConquestCardItem> cardItemList;



    public bool CanGet
    {
        get;
        private set;
    }

    public int ContainerHeight;

    protected override void Awake()
    {
        base.Awake();
        labelTitle = base.Find("Label_Title") as UILabel;
        container = base.Find("CardContainer") as GameObject;
        gradeTexture = base.Find("Texture") as UITexture;
        cardItemList = new List<ConquestCardItem>();

        //关卡表
        this.gradeData = DATA.GetItemsByFilename("conquest_grade") as Dictionary<int, object>;
    }

    /// <summary>
    /// Returns early, leaving the position and ContainerHeight unchanged, when the table is missing
    /// or has no row for level.
    /// </summary>
    public void SetData(int level, Vector3 containerPos, bool isCreate = true)
    {
        if (this.gradeData == null)
        {
            return;
        }

        object row;
        if (!this.gradeData.TryGetValue(level, out row) || row == null)
        {
            return;
        }

        Conquest_gradeData gradeData = (Conquest_gradeData)(this.gradeData[level]);

        curLevel = level;
        int myMaxGrade = GlobalData.ConqMng.MyMaxGrade;
        // While a grade update is pending, the newest grade does not count as gettable. With
        // MyMaxGrade 5, level 5 stays locked until IsUpdateGrade is cleared; after that, levels 5
        // and below are gettable.
        CanGet =  GlobalData.ConqMng.IsUpdateGrade ? ( level <= myMaxGrade-1 ) : ( level <= myMaxGrade );

        labelTitle.text = string.Format(LS.StrWithCharp("conquest_grade_02"), gradeData.description);

        TextureProxy.SetProxyTexture(gradeTexture, "Texture/Conquest/" + gradeData.icon_id);

        // Card ids are colon-separated. Entries that fail to parse or are not positive are
        // skipped, but still use up a grid slot because row and column come from i; the items
        // are counted apart, so each card keeps its own item.
        string[] cards = gradeData.cards.Split(':');
        count = cards.Length;
        int cardCid = 0;
        int itemIndex = 0;

        // Offsets the columns so a row of four is centred: x = 180 * (col - 1.5) gives -270, -90,
        // 90 and 270.
        float vectorX = 1.5f;

        for (int i = 0; i < count; i++)
        {
            int.TryParse(cards[i], out cardCid);
            if (cardCid <= 0)
            {
                continue;
            }

            int curRow = i / 4;
            int curCol = i % 4;
            Civil.Data.Card.CardVO cardVO = GlobalData.PlayerVo.GetCardVoByModelId(cardCid);
            if (isCreate)
            {
                GameObject cardPrefab = ResourceLoader.Instantiate("UI/Conquest/ConquestCardItem", container);

                ConquestCardItem itemControl = cardPrefab.AddComponent<ConquestCardItem>();
                cardItemList.Add(itemControl);

                cardPrefab.transform.localPosition = new Vector3(180f * ( curCol - vectorX ), -230 * curRow);
            }

            // itemIndex counts only valid cards, so a refresh with isCreate false walks
            // cardItemList in creation order. The card ids must therefore match those of the call
            // that created the items.
            cardItemList[itemIndex++].SetData(cardVO, CanGet);
        }


        this.transform.localPosition = containerPos;
        // Height counts rows from every entry, skipped ones included, plus 100 for the header.
        // Five entries give 100 + 2 * 230 = 560; four give 330. Split always returns at least one
        // entry, so there is at least one row.
        ContainerHeight = 100 + (1 + ((count - 1) / 4)) * 230;
    }

    public void ShowEffect(System.Action callAction)
    {
        // A coroutine cannot start on an inactive object, so for a hidden container neither the
        // effect nor the callback runs.
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }

        StartCoroutine(PlayEffect(callAction));
    }

    private IEnumerator PlayEffect(System.Action callAction)
    {
        int count = container.transform.childCount;

        for (int i = 0; i < count; i++)
        {
            SingletonMono<GameBehaviourUtils>.Instance.PlayEffect("Effects/YT_pre/Effect_Troopjiesuo", cardItemList[i].spriteLock.transform, 6f);
        }

        // The refresh comes 0.9 seconds into the effect, and the callback comes a further second
        // later.
        yield return new WaitForSeconds(0.9f);

        GlobalData.ConqMng.IsUpdateGrade = false;

        // IsUpdateGrade is cleared first so this refresh recomputes CanGet without the
        // pending-update rule. The just-reached grade therefore turns from locked to open in
        // place.
        SetData(curLevel, this.transform.localPosition, false);

        yield return new WaitForSeconds(1.0f);

        callAction();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        cardItemList.Clear();
    }

}

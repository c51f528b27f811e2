/*
 * Manages the player's three own-mercenary slots and a reward popup. Awake finds the slot grid and
 * the Panel_Tips popup, registers Messenger listeners and hides the object; OnDestroy unregisters
 * those listeners. The first Show clones three OwnMercenaryItem slots. After that, every Show,
 * every mercenary update event and every popup confirmation refreshes the slots from
 * GlobalData.GangDataMng. The reward event writes the gang mercenary coin value into the popup and
 * opens it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GangPanel_OwnTroop : MonoBehaviour
{
    UIGrid ownGrid;
    GameObject Item;


    List<GameObject> OwnMercenaryList;
    Dictionary<int, OwnMercenaryItem> Map_OwnMercenary;

    UILabel labelHint;

    UILabel labelTitle;
    UILabel label0;
    UILabel labelValue;
    UILabel labelTrue;
    UIButton buttonTrue;

    Transform panelTips;


    void Awake()
    {

        this.InitUI();
        InitEvent();
        this.gameObject.SetActive(false);
    }

    void InitEvent()
    {

        // These listeners stay registered while the object is inactive, so events can refresh the
        // slots even while the panel is hidden, once Show has created them.
        Messenger.AddListener(GangEvent.OwnMercenaryUpdate.ToString(), UpdteView);
        Messenger.AddListener(GangEvent.Reward.ToString(), RewardPanel);
        Messenger.AddListener(GangEvent.LevelUpMercenaryUpdate.ToString(), UpdteView);
    }

    void RemoveEvent()
    {

        Messenger.RemoveListener(GangEvent.OwnMercenaryUpdate.ToString(), UpdteView);
        Messenger.RemoveListener(GangEvent.Reward.ToString(), RewardPanel);
        Messenger.RemoveListener(GangEvent.LevelUpMercenaryUpdate.ToString(), UpdteView);
    }

    /// <summary>
    /// Removes the same three listeners added in InitEvent, so no handler on this component stays
    /// registered after it is destroyed.
    /// </summary>
    void OnDestroy()
    {

        RemoveEvent();

    }

    void InitUI()
    {


        labelHint = base.transform.Find("Label_hint").GetComponent<UILabel>();
        labelHint.text = LS.Str("gang_get_hint");


        ownGrid = base.transform.Find("own_Grid").GetComponent<UIGrid>();
        Item = base.transform.Find("own_Grid/Item").gameObject;

        // Panel_Tips is looked up under the parent, not under this object, and it stays hidden
        // until a reward event arrives.
        panelTips = base.transform.parent.Find("Panel_Tips");
        labelTitle = panelTips.Find("Sprite_Title/Label_Title").GetComponent<UILabel>();
        labelTitle.text = LS.Str("gang_defend_get");
        label0 = panelTips.Find("Label_0").GetComponent<UILabel>();
        label0.text = LS.Str("gang_this_get");
        labelValue = panelTips.Find("Sprite_BG1/Label_value").GetComponent<UILabel>();
        labelTrue = panelTips.Find("Button_true/Label_true").GetComponent<UILabel>();
        labelTrue.text = LS.Str("common_ok");
        buttonTrue = panelTips.Find("Button_true").GetComponent<UIButton>();
        panelTips.gameObject.SetActive(false);

        UIEventListener.Get(buttonTrue.gameObject).onClick += OnButtonSure;


    }
    void RewardPanel()
    {
        // The value shown is GangMercenaryCoin as read at the moment the event fires.
        int Value = GlobalData.GangDataMng.GangMercenaryCoin;
        labelValue.text = Value.ToString();
        panelTips.gameObject.SetActive(true);
    }
    /// <summary>
    /// 展示
    /// </summary>
    public void Show()
    {

        gameObject.SetActive(true);
        //第一次加载
        if (null == Map_OwnMercenary)
        {

            Map_OwnMercenary = new Dictionary<int, OwnMercenaryItem>();
            OwnMercenaryList = new List<GameObject>();
            // Slots are created only once. Their keys 0 to 2 are also the keys looked up in the
            // mercenary dictionary, so slot i shows the mercenary stored under i, and GetInde
            // gives each slot that same index.
            for (int i = 0; i < 3; i++)
            {

                GameObject go = null;
                go = NGUITools.AddChild(ownGrid.gameObject, Item);
                go.SetActive(true);

                OwnMercenaryItem OwnMercenary = go.AddComponent<OwnMercenaryItem>();
                OwnMercenary.GetInde(i);
                Map_OwnMercenary.Add(i, OwnMercenary);
                OwnMercenaryList.Add(go);
            }


        }

        // Runs on every Show, so a reopened panel reflects the current data.
        UpdteView();


    }

    /// <summary>
    /// Does nothing until Show has run once, because Map_OwnMercenary is null until then.
    /// </summary>
    void UpdteView()
    {
        if (null == Map_OwnMercenary)
        {
            return;
        }
        Dictionary<int, OwnMercenaryItem>.Enumerator Iter = Map_OwnMercenary.GetEnumerator();
        while (Iter.MoveNext())
        {
            KeyValuePair<int, OwnMercenaryItem> Item = Iter.Current;
            OwnMercenaryItem it = Item.Value;
            Dictionary<int, Civil.Data.Card.CardVO> voDictiony = GlobalData.GangDataMng.GetGangMyMercenaryDictionary;
            // A slot whose index has no entry in the dictionary is cleared with ResetInfo. For
            // example, with mercenaries only under keys 0 and 2, slot 1 is reset.
            if (voDictiony.ContainsKey(Item.Key))
            {

                it.UpdateInfo(GlobalData.GangDataMng.GetGangMyMercenaryDictionary[Item.Key], Item.Key);
            }
            else
            {
                it.ResetInfo();

            }
        }


    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {

        gameObject.SetActive(false);

    }
    void OnButtonSure(GameObject go)
    {
        panelTips.gameObject.SetActive(false);
        // Dismissing the popup also refreshes the slots from the current data.
        UpdteView();
    }

}

/*
 * Runs the three ranking boards inside RankPanel, switching between boards 101, 102 and 103
 * through buttons named button101 to button103. Clicking a board either asks the server for list
 * type 1 of that board through CG_RANKLIST_LIST or, when the cached RankListVO in
 * GlobalData.RankVo.AllRankList is usable, draws it at once. The RankEvent.Event2 listener added
 * in Initialize redraws the current board when that event arrives, so a reply and a cached draw
 * both end in UpdateRankList. Dispose removes that listener.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.utils;

public class RankSingleControl : WindowControl
{
    /// <summary>
    /// Board types 101 grade, 102 city conquest, 103 level; the buttons are named "button" and the number.
    /// </summary>
    private short currentType;//101:成就爵位榜，102征服城池，103等级爵位榜
    private UILabel rankingLabel;
    private UILabel rankIcon_label;
    private UILabel contribtenNumLabel;
    private UILabel iconNumLabel;
    private UISprite rankIcon;

    private UIButton[] funButtons;
    private UIListContent singleList;
    private UIToggle firstToggle;

    private GameObject[] funButtonsp;
    private GameObject container;
    //每次进入界面强制更新一次
    private bool updateTime = false;

    public RankPanel panel;

    private Vector3 downVector3 = new Vector3(17, 0);
    private RankListVO curSingleListvo = null;
  
    /// <summary>
    /// Every widget is found through panel.Find, so panel has to be assigned before this runs.
    /// </summary>
    public override void Initialize()
    {
        rankingLabel = panel.Find("RankMyLabel") as UILabel;
        contribtenNumLabel = panel.Find("ContribtenNumLabel") as UILabel;
        iconNumLabel = panel.Find("IconNumLabel") as UILabel;
        rankIcon = panel.Find("SpriteIcon") as UISprite;
        rankIcon_label = panel.Find("LabelIconName") as UILabel;
        container = panel.Find("Container") as GameObject;
        // The settlement container starts hidden and is shown only when board 102 is drawn.
        container.gameObject.SetActive(false);
        funButtons = new UIButton[3];
        funButtonsp = new GameObject[3];
        for (int i = 0; i < 3;i++ )
        {
            // i from 0 to 2 gives button101 to button103, the same names that OnClickFunButton
            // parses into a board type.
            funButtons[i] = panel.Find("button10" + (i + 1)) as UIButton;
            funButtonsp[i] = panel.Find("Sprite_Award10" + (i + 1)) as GameObject;
            UIEventListener.Get(funButtons[i].gameObject).onClick += OnClickFunButton;
        }
        firstToggle = funButtons[0].GetComponent<UIToggle>();

		(panel.Find("Label_101") as UILabel).text = LS.Str("rankinglist_dan_grade");
		(panel.Find("Label_102") as UILabel).text = LS.Str("ranking_seize_city");
		(panel.Find("Label_103") as UILabel).text = LS.Str("rankinglist_level_grade");
		(panel.Find("MyLabel") as UILabel).text = LS.Str("ranking_my_rank");
		(panel.Find("ContributeLabel") as UILabel).text = LS.Str("ranking_today_contribution");
		(panel.Find("TitleLabel") as UILabel).text = LS.Str("ranking_settle_accounts");
        singleList = panel.Find("ScrollViewContent") as UIListContent;
        singleList.ItemRenderer = ResourceLoader.Load("Prefabs/Rank/RankSingleItemSprite") as GameObject;
        Messenger.AddListener(RankEvent.Event2.ToString(), SetRankList);
    }

    public override void Dispose()
    {
        Messenger.RemoveListener(RankEvent.Event2.ToString(), SetRankList);
    }

    public void SetRankView()
    {
        // Setting updateTime before the click forces a server request even when a cached list
        // exists.
        updateTime = true;
        OnClickFunButton(firstToggle.gameObject);
        currentType = 101;
        firstToggle.value = true;
    }

    /// <summary>
    /// 功能按钮触发
    /// </summary>
    private void OnClickFunButton(GameObject go)
    {
        // The board's number follows "button" in the button's name (button101: board 101).
        currentType = short.Parse(go.name.Replace("button", string.Empty));
        Dictionary<byte, Dictionary<short, RankListVO>> temp = GlobalData.RankVo.AllRankList;
        byte listTpye = 1;
        // The checks short-circuit. An empty AllRankList sends the request before temp[1] is read,
        // and a missing board sends it before its entry is read. Only a cached, non-empty list not
        // flagged NeedUpdate, with updateTime false, is drawn locally.
        if (temp.Count == 0 || 
			!temp[listTpye].ContainsKey(currentType)||
			temp[listTpye][currentType].NeedUpdate ||
			temp[listTpye][currentType].RankList.Count == 0 ||
			updateTime)
        {
            RankDataModel.Instance.CG_RANKLIST_LIST(1, currentType);
        }
        else
        {
            SetRankList();
        }
    }

    void SetRankList()
    {
        StartCoroutine(UpdateRankList());
    }
    /// <summary>
    /// 更新列表
    /// </summary>
    IEnumerator UpdateRankList()
    {
        // Does nothing while the panel is inactive in the hierarchy, for example when Event2
        // arrives after the window is hidden.
        if (!this.gameObject.activeInHierarchy)
        {
            yield break;
        }
        if (GlobalData.RankVo.AllRankList.Count > 0)
        {
            Dictionary<short, RankListVO> temp = GlobalData.RankVo.AllRankList[1];
            if (temp.ContainsKey(currentType))
            {
                curSingleListvo = temp[currentType];
                // The drawn board's Category is copied into the shared GlobalData.RankVo.
                GlobalData.RankVo.Category = curSingleListvo.Category;
                // Rows are copied into a new ListCollection, so singleList gets a fresh data
                // provider on each draw.
                ListCollection customListCollection = new ListCollection();
                for (int i = 0; i < curSingleListvo.RankList.Count; i++)
                {
                    customListCollection.Add(curSingleListvo.RankList[i]);
                }
                singleList.DataProvider = customListCollection;
                // A CurrRanking of 0 shows the ranking_null_rank text instead of the number.
                rankingLabel.text = curSingleListvo.CurrRanking == 0 ? LS.Str("ranking_null_rank") : curSingleListvo.CurrRanking.ToString();

                if (currentType == 102)
                {
                    container.gameObject.SetActive(true);
                    panel.helpBtn.gameObject.SetActive(false);
                    contribtenNumLabel.text = curSingleListvo.ContValue.ToString();
					// For example, a GangCoinNum of 30 is shown as " *30".
					iconNumLabel.text = " *" + curSingleListvo.GangCoinNum.ToString();
                }
                else
                {
                    container.gameObject.SetActive(false);
                    panel.helpBtn.gameObject.SetActive(false);
                }
                yield return null;
            }
        }
        else
        {
            // An empty AllRankList clears the list view. A board missing from a non-empty
            // AllRankList leaves the previous rows in place.
            singleList.DataProvider = null;
        }
	}
}

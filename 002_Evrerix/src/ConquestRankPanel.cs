/*
 * Shows the cross-server conquest ranking in a list of ConquestRankItem rows plus the local
 * player's own rank. Show asks the server for a fresh list when the cached one is empty or
 * isUpdateRank is set, and otherwise draws the cache directly. The server reply arrives as
 * CONQUEST_RANK_LIST_UPDATE, which calls updateRankView. That listener is added in Initialize and
 * removed in Dispose.
 */
using Civil.Data.Scene;
using Config;
using UnityEngine;

public class ConquestRankPanel : JallavanDialogBase
{
    private UIButton closeBtn;
    private UILabel labelTitle;
    private UILabel refreshTime;
    private UILabel myRankTex;
    private UILabel myRankingLabel;
    private UIListContent customList;
    /// <summary>
    /// When true, every Show requests a fresh list instead of using the cached one.
    /// </summary>
    private bool isUpdateRank = true;


    public ConquestRankPanel()
    {
    }

    protected override void Initialize()
    {
        base.Initialize();

        closeBtn = Find("btnBack") as UIButton;
        labelTitle = Find("lblTitle") as UILabel;
        refreshTime = Find("lblrefreshTime") as UILabel;
        myRankTex = Find("lblHint") as UILabel;
        myRankingLabel = Find("lblRank") as UILabel;
        refreshTime.text = LS.Str("conquest_rank_refresh_times");
        myRankTex.text = LS.Str("conquest_my_ranking");
        labelTitle.text = LS.Str("conquest_rank_title");

        customList = Find("ListContent") as UIListContent;
        // Each row is built from this prefab, which carries the ConquestRankItem renderer.
        customList.ItemRenderer = ResourceLoader.Load("UI/Conquest/ConquestRankItem") as GameObject;
        UIEventListener.Get(closeBtn.gameObject).onClick += clickHanlder;

        Messenger.AddListener(ConquestEvent.CONQUEST_RANK_LIST_UPDATE.ToString(), updateRankView);
    }

    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(ConquestEvent.CONQUEST_RANK_LIST_UPDATE.ToString(), updateRankView);
    }

    protected override void Show()
    {
        base.Show();
        ConquestCrossServerRankListVO rankListVo = GlobalData.ConquestCrossServerRankListVO;
        // An empty cached list always triggers a request, whatever isUpdateRank says.
        if (rankListVo.RankCrossServerList.Count == 0 || isUpdateRank)
        {
            PlayerModel.Instance.CG_CROSS_SERVER_RANKLIST_LIST();
        }
        else
        {
            updateRankView();
        }
    }

    /// <summary>
    /// Also runs on the broadcast event, so it returns early while the panel is not active in the
    /// hierarchy. A rank of 0 means unranked and shows a localized text instead of "0".
    /// </summary>
    private void updateRankView()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        int myRank = GlobalData.ConquestCrossServerRankListVO.currentRanking;
        myRankingLabel.text = myRank == 0 ? LS.Str("conquest_not_rank") : myRank.ToString();
        
        ConquestCrossServerRankListVO rankListVo = GlobalData.ConquestCrossServerRankListVO;
        if (rankListVo == null)
        {
            return;
        }
        // With no entries the list keeps its previous contents; otherwise the entries are copied
        // in order into a new ListCollection and set as the data provider.
        if (rankListVo.RankCrossServerList != null && rankListVo.RankCrossServerList.Count > 0)
        {
            ListCollection t = new ListCollection();
            for (int i = 0; i < rankListVo.RankCrossServerList.Count; i++)
            {
                t.Add(rankListVo.RankCrossServerList[i]);

            }
            customList.DataProvider = t;
        }
    }

    private void clickHanlder(GameObject go)
    {
        Close();
    }

}

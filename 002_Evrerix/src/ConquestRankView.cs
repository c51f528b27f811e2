/*
 * Builds an in-scene cross-server ranking view that starts hidden and is hidden again by its back
 * button. updateView fills the player's own rank and hands the ranking entries to a CustomList,
 * using a template row already present in the list's table.
 */
using Civil.Data.Scene;
using UnityEngine;

public class ConquestRankView : MonoBehaviour
{
    private CustomList list;
    private UIButton closeBtn;
    private GameObject item;
    private UILabel myRankingLabel;
    private UILabel labelTitle;
    private UILabel refreshTime;
    private UILabel myRankTex;

    public ConquestRankView()
    {
    }

    /// <summary>
    /// Children are resolved before the object deactivates itself, so the references are ready for
    /// updateView while it is hidden.
    /// </summary>
    private void Awake()
    {
        closeBtn = transform.FindChild("CommonWindow/Button_Back").GetComponent<UIButton>();
        list = transform.FindChild("Center/CustomList/table").GetComponent<CustomList>();
        // The template row lives inside the table; each updateView works from a copy of it.
        item = transform.FindChild("Center/CustomList/table/Item").gameObject;
        myRankingLabel = transform.FindChild("Center/RankLabel").GetComponent<UILabel>();
        labelTitle = transform.Find("CommonWindow/Label_Title").GetComponent<UILabel>();
        refreshTime = transform.Find("Center/ReshLabel").GetComponent<UILabel>();
        myRankTex = transform.Find("Center/MyLabel").GetComponent<UILabel>();
        gameObject.SetActive(false);
        myRankTex.text = LS.Str("conquest_my_ranking");
        labelTitle.text = LS.Str("conquest_rank_title");
        refreshTime.text = LS.Str("conquest_rank_refresh_times");
        UIEventListener.Get(closeBtn.gameObject).onClick += clickHanlder;
    }

    private void clickHanlder(GameObject go)
    {
        gameObject.SetActive(false);
    }

    public void updateView()
    {
        if (GlobalData.ConquestCrossServerRankListVO == null)
        {
            return;
        }
        int myRank = GlobalData.ConquestCrossServerRankListVO.currentRanking;

        // A ranking of 0 means unranked and shows the localized text.
        myRankingLabel.text = myRank == 0 ? LS.Str("conquest_not_rank") : myRank.ToString();
        
        ConquestCrossServerRankListVO rankListVo = GlobalData.ConquestCrossServerRankListVO;
        // With no entries nothing is instantiated and the list keeps what it had.
        if (rankListVo.RankCrossServerList.Count > 0)
        {
            // A new active copy of the template is made on every call with entries and handed to
            // CustomList.SetData with the data.
            GameObject rankItem = Instantiate(item);
            rankItem.SetActive(true);
            list.SetData(rankListVo.RankCrossServerList, rankItem);
        }

    }

}

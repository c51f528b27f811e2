/*
 * A pop-up listing gangs' progress on a war point, closed by clicking its mask. Init caches the
 * labels, fills them with localized text and hides the row template. ProgressDeal sorts the
 * entries by progress from high to low, trims the list to a configured maximum and passes it to
 * the CustomItemList, which uses the template as the row prefab.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GangWarPointInfo : MonoBehaviour
{

    private UILabel otherTitle;
    private CustomItemList itemList;
    private UILabel gonghuierzi;
    private UILabel zhenyoudusanzi;

    private GameObject infoMask;
    private GameObject prefItem;

    private bool init = false;

    void Awake()
    {
        Init();
    }

    private void Init()
    {
        if (init) return;
        init = true;

        otherTitle = transform.Find("Left/LocalLabel_QB").GetComponent<UILabel>();
        itemList = transform.Find("Left/ScrollView").GetComponent<CustomItemList>();
        gonghuierzi = transform.Find("Left/LocalLabel_gonghui").GetComponent<UILabel>();
        zhenyoudusanzi = transform.Find("Left/LocalLabel_zhanyoudu").GetComponent<UILabel>();

        prefItem = transform.Find("Left/InfoMembers").gameObject;
        // Kept inactive so it only serves as the prefab for list rows.
        prefItem.SetActive(false);

        infoMask = transform.Find("Mask").gameObject;

        
        UIEventListener.Get(infoMask).onClick = OnInfoMaskClick;
        otherTitle.text = LS.Str("gang_war_DFZYD");
        gonghuierzi.text = LS.Str("gang_gonghui");
        zhenyoudusanzi.text = LS.Str("gang_zhanyoudu");

    }

    void OnEnable()
    {
        
    }

    private void OnInfoMaskClick(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    public void ProgressDeal(List<listProgress> progressList)
    {
        // Data that arrives while the panel is hidden is dropped, so the panel has to be active
        // before it is fed.
        if (!gameObject.activeInHierarchy) return;

        Init();

        int maxNum = GlobalData.CommonValue.GetInt(2062002);
        // ToList makes a new list, so the caller's list keeps its order. Entries with equal
        // progress keep their input order.
        List<listProgress> tmp =
            progressList.OrderByDescending(x => x.progress).ToList();

        // For example, 8 entries with a maximum of 5 gives RemoveRange(5, 3), which keeps the top
        // five. A maximum at or above the count removes nothing.
        if (tmp.Count > maxNum)
        {
            tmp.RemoveRange(maxNum, tmp.Count - maxNum);
        }

        List<object> list = CommonUtil.GetList(tmp);
        itemList.SetItemData(list, prefItem, null);
    }
}

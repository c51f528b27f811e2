/*
 * Shows a list of praise entries, with one row cloned from a template for each entry.
 * UpdateCastellan with a list resizes the rows to the list's length and refills all of them.
 * SortCastellan adds a single pushed entry, appending rows until there are five and after that
 * dropping the oldest entry. Each pushed entry is copied field by field into a new ListPraise
 * before it is shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CityWarCastellanListPanel : JallavanDialogBase
{
    private Transform trans_castellanItem;
    private UIGrid grid_castellan;

    private List<Castellan> list_castellan = new List<Castellan>();

    protected override void Initialize()
    {
        base.Initialize();
        allowMaskClick = true;
        trans_castellanItem = ((GameObject)Find("CastellanItem")).transform;
        grid_castellan = (UIGrid)Find("Grid");

        ((UILabel)Find("Label_Tip0")).text = LS.Str("city_war_ryrz");
        ((UILabel)Find("Label_Tip1")).text = LS.Str("city_war_ry_info");
        ((UILabel)Find("Label_Tip2")).text = LS.Str("city_war_sl");
    }

    public void SortCastellan(C3036_GC_PUSH_PRAISE praise)
    {
        // The five-row cap applies only to pushed entries; a full list passed to UpdateCastellan
        // can create more rows.
        int listCount = list_castellan.Count;
        if (listCount < 5)
        {
            UpdateCastellan(praise);
        }
        else
        {
            // Ascending order lets each row read its successor's data before that row is
            // overwritten; with five rows, row 0's old entry is lost and row 4 receives the new
            // one.
            for (int i = 0, length = list_castellan.Count - 1; i < length; i++)
            {
                list_castellan[i].UpdateInfo(list_castellan[i + 1].Praise);
            }
            ListPraise temp = new ListPraise();
            temp.diamond = praise.diamond;
            temp.isPraise = praise.isPraise;
            temp.playerName = praise.playerName;
            temp.tili = praise.tili;
            temp.time = praise.time;
            int index = list_castellan.Count - 1 > 0 ? list_castellan.Count - 1 : 0;
            list_castellan[index].UpdateInfo(temp);
        }
        grid_castellan.Reposition();
    }

    public void UpdateCastellan(List<ListPraise> praiseList)
    {
        int praiseListCount = praiseList.Count;
        int castellanCount = list_castellan.Count;
        // Example: 3 rows and 5 entries add rows named 3 and 4, while 5 rows and 2 entries destroy
        // rows 2 to 4.
        if (praiseListCount > castellanCount)
        {
            for (int i = castellanCount; i < praiseListCount; i++)
            {
                GameObject castGo = NGUITools.AddChild(grid_castellan.gameObject, trans_castellanItem.gameObject);
                castGo.name = i.ToString();
                NGUITools.SetActive(castGo.gameObject, true);
                Castellan castellan = new Castellan(castGo.transform);
                list_castellan.Add(castellan);
            }
        }
        else if (praiseListCount < castellanCount)
        {
            for (int i = praiseListCount; i < castellanCount; i++)
            {
                UnityEngine.Object.Destroy(list_castellan[i].transform.gameObject);
            }
            // Entries leave the list only after their objects are destroyed, so the indexes stay
            // valid in the loop above.
            list_castellan.RemoveRange(praiseListCount, castellanCount - praiseListCount);
        }

        for (int i = 0, length = list_castellan.Count; i < length; i++)
        {
            ListPraise praise = praiseList[i];
            list_castellan[i].UpdateInfo(praise);
        }
        grid_castellan.Reposition();
    }

    private void UpdateCastellan(C3036_GC_PUSH_PRAISE praise)
    {
        GameObject castGo = NGUITools.AddChild(grid_castellan.gameObject, trans_castellanItem.gameObject);
        // The row is named by its position, the same way as rows created by UpdateCastellan with a
        // list.
        castGo.name = list_castellan.Count.ToString();
        NGUITools.SetActive(castGo.gameObject, true);
        Castellan castellan = new Castellan(castGo.transform);
        list_castellan.Add(castellan);
        ListPraise temp = new ListPraise();
        temp.diamond = praise.diamond;
        temp.isPraise = praise.isPraise;
        temp.playerName = praise.playerName;
        temp.tili = praise.tili;
        temp.time = praise.time;
        castellan.UpdateInfo(temp);
    }
    protected override void Dispose()
    {

    }
}

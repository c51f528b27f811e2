/*
 * Popup listing preset quick chat messages from the fast_chat table. Each Show rebuilds the list,
 * and CustomItemList calls InitFun for each row to attach and fill a ChatQuickSelectItem. Clicking
 * the mask closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using Yd.View.Base;
using Yd.View.Service;
using Yd.Controller.Part;
using Yd.Controller.Core;
using Yd.Controller.Event;
using Yd.View.Component;
using Yd.Model.Source.Data;
using Yd.Model.Part;
using Yd.Model.Source;
using Yd.Pool;
using Data;
using Yd.Common.Util;

public class ChatQuickSelectPanel : WindowBase
{
    private GameObject mask;
    private CustomItemList customItemList;
    private GameObject itemPrefab;

    protected override void Initialize()
    {
        base.Initialize();

        mask = Find("mask") as GameObject;
        itemPrefab = Find("itemPrefab") as GameObject;
        customItemList = Find("customItemList") as CustomItemList;

        UIEventListener.Get(mask).onClick = OnMaskClick;
    }

    protected override void Show()
    {
        base.Show();

        ShowQuickItems();
    }


    private void ShowQuickItems()
    {
        List<object> dataList = new List<object>();

        // The table is read again every time the panel is shown.
        object obj = DATA.GetItemsByFilename("fast_chat");
        Dictionary<int, object> dict = (Dictionary<int, object>)obj;

        foreach (Fast_chatData data in dict.Values)
        { 
            // Only entries with an id of 100 or less are offered.
            if(data.id > 100)
            {
                continue;
            }
            dataList.Add(data);
        }
        customItemList.SetItemData(dataList, itemPrefab, this.InitFun);
    }

    /**
* 初始化每一个Item的方法
* @param obj
* @param data
* 
*/
    private void InitFun(GameObject obj, object data)
    {
        Fast_chatData vo = (Fast_chatData)data;
        // AddMissingComponent reuses the component when the row already has one, so a row never
        // gets a second item script.
        ChatQuickSelectItem chatItem = NGUITools.AddMissingComponent<ChatQuickSelectItem>(obj);

        chatItem.SetData(this, vo);

    }

    private void OnMaskClick(GameObject obj)
    {
        Close();
    }
}

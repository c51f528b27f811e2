/*
 * Builds a scrollable list of login notices from a JSON array and logs when the notice activity
 * starts and completes. NoticePanel.SetData clones the hidden "NoticeItem" template once for each
 * entry and gives each clone a NoticeItem component. It places each clone from the previous item's
 * position and Height, so items must be added in order. NoticeItem fills its labels and moves its
 * separator line below the content, recording that offset as Height. The confirm button closes the
 * panel and reports completion with the same activity id and name used at start.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Game.GameLogic;
using SimpleJson;

//公告条目
public class NoticeItem : MonoBehaviour
{
    //自身
    private Transform myTrans;
    private UILabel label_title;
    private UILabel label_content;
    private Transform sprite_line;
    /// <summary>
    /// Local y of the separator line after SetData. The panel adds it to this item's y to place the
    /// next item.
    /// </summary>
    public float Height;

    private Vector3 tempVect = Vector3.zero;

    void Awake()
    {
        myTrans = transform;
        label_title = myTrans.FindChild("Label_Title").GetComponent<UILabel>();
        label_content = myTrans.FindChild("Label_Content").GetComponent<UILabel>();
        sprite_line = myTrans.FindChild("Sprite_Line");
    }

    internal void SetData(JsonObject jsonData)
    {
        label_title.text = jsonData["title"].ToString();
        label_content.text = jsonData["content"].ToString();
        //计算高度
        tempVect = sprite_line.transform.localPosition;
        // The line goes to the content label's y minus its height. For example, content at y -40
        // with height 100 puts the line, and Height, at -140.
        tempVect.y = label_content.transform.localPosition.y - label_content.height;
        sprite_line.localPosition = tempVect;
        Height = tempVect.y;
    }
}


//公告面板
[CustomLuaClass]
public class NoticePanel : JallavanDialogBase
{
    private GameObject button_certain;
    private UIScrollView scrollview;
    private GameObject sprite_mask;
    private GameObject noticeItem;

    //输出统计用
    int actId = 6;
    string actName = "登录公告";
    private List<NoticeItem> controls = new List<NoticeItem>();

    protected override void Initialize()
    {
        base.Initialize();
        button_certain = Find("Button_Certain") as GameObject;
        scrollview = Find("Scroll View") as UIScrollView;
        noticeItem = Find("NoticeItem") as GameObject;

        (Find("CommonWindow/Label_Title") as UILabel).text = LS.Str("notice_title");
        (Find("Button_Certain/Label") as UILabel).text = LS.Str("common_ok");
        UIEventListener.Get(button_certain).onClick = OnClick;
    }

    void OnClick(GameObject go)
    {//输出统计完成数据
        Close();
        SDKLogData.ActCompleted(actId, actName);
    }

    public void SetData(JsonArray datas)
    {
        //开始输出公告数据
        controls.Clear();
        int len = datas.Count;
        Vector3 tempVect = Vector3.zero;
        for (int i = 0; i < len; i++)
        {
            GameObject go1 = NGUITools.AddChild(scrollview.gameObject, noticeItem);
            go1.SetActive(true);
            NoticeItem nItem = go1.AddComponent<NoticeItem>();
            // The first item sits at y 0 and each later one at the previous y plus the previous
            // Height, so Heights of -140 place items at 0, -140, -280.
            tempVect.y = (i == 0) ? 0 : controls[i - 1].transform.localPosition.y + controls[i - 1].Height;
            nItem.transform.localPosition = tempVect;
            nItem.SetData((JsonObject)(datas[i]));
            controls.Add(nItem);
        }

        // Called only after every item exists, so the scroll view resets against the full list.
        scrollview.ResetPosition();
        SDKLogData.ActStart(actId, actName);
    }
    
}

/*
 * Shows the details of one selected mail inside the mail panel. Initialize finds its widgets
 * through the owning panel's Find, so panel must be assigned before Initialize runs. Show picks
 * the layout for mails with or without attached goods, adds one cloned reward row per item under
 * the grid, and remembers the mail's Guid. The button above the read label then sends a Delete
 * operation for that Guid to the email controller.
 */
using UnityEngine;
using Civil.Data.Email;

/// <summary>
/// 邮件管理器
/// </summary>
public class EmailContentControl : WindowControl
{
    /// 标题
    private UILabel labelTitle;
    /// 内容1(带物品)
    private UILabel labelContent1;
    /// 内容2(不带物品)
    private UILabel labelContent2;
    /// 领取/阅读
    private UILabel labelRead;
    /// 附带的物品
    private UIGrid gridGoods;
    private GameObject goContainerGoods;
    private GameObject goContainerNoGoods;
    private GameObject goClickClose;
    private GameObject goGoods;
    public EmailPanel panel;

    /// 当前选中ID
    private long curId = -1;

    /// <summary>
    /// Every lookup goes through panel.Find rather than this object's own children, so a null panel
    /// fails on the first lookup.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        labelTitle = this.panel.Find("LabelTitle") as UILabel;
        labelContent1 = this.panel.Find("LabelContent_Goods") as UILabel;
        labelContent2 = this.panel.Find("LabelContent_NoGoods") as UILabel;
        labelRead = this.panel.Find("LabelRead") as UILabel;
        gridGoods = this.panel.Find("Grid_Goods") as UIGrid;
        goContainerGoods = this.panel.Find("Container_Goods") as GameObject;
        goContainerNoGoods = this.panel.Find("Container_NoGoods") as GameObject;
        goClickClose = this.panel.Find("ClickClose") as GameObject;
        goGoods = this.panel.Find("Reward") as GameObject;
        // Clears any cloned reward rows before the view is first shown.
        DeleteGoods();
        UIEventListener.Get(goClickClose).onClick = OnClickClose;
        // The click handler sits on the read label's parent, so the whole button area responds and
        // not just the text.
        Transform trans = this.labelRead.transform.parent;
        UIEventListener.Get(trans.gameObject).onClick = OnReadEmail;
    }

    // 关闭详情界面
    void OnClickClose(GameObject go)
    {
        DeleteGoods();
        gameObject.SetActive(false);
    }

    /// <summary> 删除所有物品 </summary>
    public void DeleteGoods()
    {
        Transform parent = gridGoods.transform;
        // Destroy only takes effect at the end of the frame, so childCount and the indexes stay
        // the same while this loop runs.
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject go = parent.GetChild(i).gameObject;
            // Only children whose names contain "Clone" are removed; children without it, such as
            // a template, stay in the grid.
            if (go.name.Contains("Clone"))
            {
                GameObject.Destroy(go);
            }
        }
    }
    /// 阅读/领取
    void OnReadEmail(GameObject go)
    {
        // curId keeps its starting value of -1 until Show has run at least once.
        if (curId == -1)
        {
            Debug.LogError("错误：未选择邮件");
            return;
        }
        EmailController.Instance.CG_EMAIL_DELETE(curId, (int)EmailOpType.Delete);
    }

    /// <summary> 显示详情 </summary>
    public void Show(EmailData vo)
    {
        gameObject.SetActive(true);
        // A mail with at least one good uses the goods container and label text 0; an empty goods
        // list uses the other container and label text 1.
        if (vo.Goods.Count > 0)
        {
            goContainerGoods.SetActive(true);
            goContainerNoGoods.SetActive(false);
            labelContent1.text = vo.Content;
            labelRead.text = LS.Str("file_cs_EmailContentController_0");
        }
        else
        {
            goContainerGoods.SetActive(false);
            goContainerNoGoods.SetActive(true);
            labelContent2.text = vo.Content;
            labelRead.text = LS.Str("file_cs_EmailContentController_1");
        }
        labelTitle.text = vo.Title;

        // Show adds rows without clearing the grid itself; rows are cleared on close and when the
        // shown mail is deleted.
        for (int i = 0; i < vo.Goods.Count; i++)
        {
            GameObject go = NGUITools.AddChild(gridGoods.gameObject, goGoods);
            go.SetActive(true);
            EmailGoodsEntity goods = go.GetComponent<EmailGoodsEntity>();
            goods.Properties = vo.Goods[i];
            goods.UpdateUI();
        }
        // Asks the grid to lay out again so the new rows are placed.
        this.gridGoods.repositionNow = true;
        // Stored last; OnReadEmail acts on this Guid.
        curId = vo.Guid;
    }
}

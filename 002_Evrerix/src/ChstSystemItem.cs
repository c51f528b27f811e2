/*
 * Shows one system message row. SetItemData writes a localized system tag in brackets plus the
 * message text, and keeps the owning controller so that dragging the row tells it to stop
 * auto-scrolling.
 */
using UnityEngine;

/// <summary>
/// 聊天界面的系统消息区域的列表中的消息控件控制器
/// </summary>
public class ChstSystemItem : ScriptBehaviour {

    private UILabel systemLabel;//列表上的系统消息Label
    private UILabel contentLabel;//列表上的消息内容Label
    private ChatSystemController systemController;//所在的系统消息区域控制器

    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();
        this.systemLabel = (this.Find("systemLabel") as GameObject).GetComponent<UILabel>();
        this.contentLabel = (this.Find("contentLabel") as GameObject).GetComponent<UILabel>();


    }

    //设置显示的信息
    public void SetItemData(ChatSystemController systemController, ChatSystemData info)
    {
        this.systemLabel.text = "["+LS.StrWithCharp("chat_system")+"]";
        this.contentLabel.text = info.Msg;
        this.systemController = systemController;
    }

    //拖动滑动列表后通知系统控制器不再自动置底
    void OnDrag(Vector2 drag)
    {
        // Until SetItemData runs there is no controller, so only the log line runs.
        Debug.LogError("dragging");
        if (this.systemController != null)
        {
            this.systemController.AlreadyDrag();
        }
    }
}

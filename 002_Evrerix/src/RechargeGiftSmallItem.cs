/*
 * Shows a small recharge gift icon with a live countdown; clicking it opens RechargeGiftPanel for
 * the same gift and end time. Show initializes the item on first use, sets the icon from the gift
 * table and starts a looping timer. The timer refreshes the label on each tick. Once the end time
 * passes, it broadcasts recharge_gift_delete and stops.
 */
using UnityEngine;

public class RechargeGiftSmallItem : WindowControl
{

    public int giftId = -1;
    public long endTime = -1;

    bool isInitialize = false;
    public override void Initialize()
    {
        base.Initialize();
        btnOpen = transform.Find("Button").GetComponent<UIButton>();
        spIcon = btnOpen.transform.Find("SpriteIcon").GetComponent<UISprite>();
        lblTime = btnOpen.transform.Find("Label").GetComponent<UILabel>();

        GameObject e=ResourceLoader.Instantiate(ResPath.EffectsPath+ "Effect_UIlingqu", gameObject);

        UIEventListener.Get(btnOpen.gameObject).onClick += OpenPanel;
        isInitialize = true;
    }

    public void Show(int giftId_, long endTime_)
    {
        // RechargeGiftSmallPanel adds this component at runtime and calls Show right away, so
        // initialization happens here on the first call.
        if (!isInitialize)
        {
            Initialize();
        }
        giftId = giftId_;
        endTime = endTime_;
        Recharge_giftData rechargeGiftData = DATA.GetItemInFileById("recharge_gift", giftId) as Recharge_giftData;
        spIcon.spriteName = rechargeGiftData.icon;

        AddTimeLabel();
    }

    void AddTimeLabel()
    {
        long time = endTime - TimeManager.Instance.serverTimeNow;
        string strTime = Util.Instance.GetGiftDayTime((int)time, 0);

        TimerTaskManager.Instance.UnRegister(timerTask);
        timerTask = TimerTaskManager.Instance.RegisterLoop(UpdateTime, 1);
        // Called once directly so the label shows the time immediately instead of after the first
        // tick.
        UpdateTime();
    }

    void UpdateTime()
    {
        // The icon can be destroyed before the gift expires; then the loop is released here.
        if (this == null)
        {
            TimerTaskManager.Instance.UnRegister(timerTask);
            return;
        }
        long time = endTime - TimeManager.Instance.serverTimeNow;
        if (time <= 0)
        {
            Messenger.Broadcast("recharge_gift_delete", giftId);
            TimerTaskManager.Instance.UnRegister(timerTask);
            return;
        }

        string strTime = Util.Instance.GetGiftDayTime((int)time, 0);

        lblTime.text = LS.Str(strTime);
        // The label turns red when fewer than 1800000 units remain, in endTime's units. For
        // example, 1200000 shows red and 2400000 shows white.
        lblTime.color = time < 1800000 ? Color.red : Color.white;
    }

    void OpenPanel(GameObject go)
    {
        // Passes the panel this item's stored gift id and end time.
        RechargeGiftPanel panel = WindowStack.Instance.OpenWindow(WindowResId.RechargeGiftPanel, null, false) as RechargeGiftPanel;
        panel.SetData(giftId, endTime);
    }

    UIButton btnOpen;
    UISprite spIcon;
    UILabel lblTime;
    TimerTask timerTask;
}

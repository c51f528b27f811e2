/*
 * Scrolls queued messages across a banner one at a time using a TweenPosition, and hides the
 * banner when the queue is empty. OnScrollFinish has to be called when a scroll ends for the next
 * message to start.
 */
using UnityEngine;

public class ChatScrollController : MonoBehaviour {

    public UIPanel RootPanel;
    public UIPanel SubPanel;
    public UILabel scrollMsgLabel;
    public TweenPosition tweenPos;

    public float scrollWidth;

    private static float scrollSpeed = 120f;

    private System.Collections.Generic.LinkedList<string> msgList = new System.Collections.Generic.LinkedList<string>();

    void Update()
    {
        // Keeps the banner above other panels by moving it to the next unused depth whenever
        // another panel has taken that depth.
        if (SubPanel.depth + 1 != UIPanel.nextUnusedDepth)
        {
            GameUtils.AdjustDepth(gameObject, UIPanel.nextUnusedDepth);
        }
    }

    public void PutMsgInQueue2ScrollShow(string msgStr)
    {
        gameObject.SetActive(true);
        msgList.AddLast(msgStr);
        CheckIsScrollNext();
    }

    private void CheckIsScrollNext()
    {
        // A running tween means a message is still scrolling, so queued messages wait for
        // OnScrollFinish.
        if (!tweenPos.enabled)
        {
            if (msgList.Count > 0)
            {
                string msg = msgList.First.Value;
                msgList.RemoveFirst();
                ScrollMsg(msg);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    private void ScrollMsg(string msgStr)
    {
        scrollMsgLabel.text = msgStr;
        scrollMsgLabel.transform.localPosition = Vector3.zero;

        Vector3 from = tweenPos.from;
        // Travel distance and time: with scrollWidth 600 and a label 300 wide, the label moves 910
        // units left over 910/120, about 7.6 s.
        float moveWidthFix = scrollWidth + scrollMsgLabel.width + 10;
        from.x -= moveWidthFix;
        tweenPos.to = from;
        tweenPos.duration = moveWidthFix / scrollSpeed;

        tweenPos.ResetToBeginning();
        tweenPos.PlayForward();
    }

    public void OnScrollFinish()
    {
        CheckIsScrollNext();
    }



    [ContextMenu("Execute")]
    public void Test()
    {
        ScrollMsg("1234567891011122222333444");
    }
}

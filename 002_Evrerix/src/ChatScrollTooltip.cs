/*
 * Scrolls chat messages across a marquee one at a time. Queued strings play in arrival order
 * through a single TweenPosition, and its finish callback pulls the next message. The window hides
 * itself once the queue is empty.
 */
using Assets.Scripts.Game.WindowCtrl;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 聊天滚动条 
/// </summary>
public class ChatScrollTooltip  : WindowControl  
{
	public UIPanel RootPanel;
	public UIPanel SubPanel;
	public UILabel scrollMsgLabel;
	public TweenPosition tweenPos;

	public float scrollWidth = 830f;

	private  LinkedList<string> msgList = new LinkedList<string>();
	private static float scrollSpeed = 120f;
	
	public override void Initialize ()
	{
		RootPanel = Find ("RootPanel") as UIPanel;
		SubPanel = Find ("SubPanel") as UIPanel;
		scrollMsgLabel = Find ("scrollMsgLabel") as UILabel;
		tweenPos = Find ("tweenPos") as TweenPosition;
		tweenPos.AddOnFinished (OnScrollFinish);
	}

	public void PutMsgInQueue2ScrollShow (string msgStr)
	{
		gameObject.SetActive (true);
		msgList.AddLast (msgStr);
		CheckIsScrollNext ();
	}

	private void CheckIsScrollNext ()
	{
		// An enabled tween means a message is still scrolling, so a new one waits in the queue
		// until OnScrollFinish runs.
		if (!tweenPos.enabled) {
			if (msgList.Count > 0) {
				string msgStr = msgList.First.Value; 
				msgList.RemoveFirst ();
				ScrollMsg (msgStr);
			} else {
				gameObject.SetActive (false);
			}
		}
	}
	
	private void ScrollMsg (string msgStr)
	{ 
		scrollMsgLabel.text = msgStr;
		scrollMsgLabel.transform.localPosition = Vector3.zero;
		Vector3 destPos = tweenPos.from;
		// This is a travel distance, not a time: the visible width plus the label width plus a 10
		// px margin. For example, 830 + 200 + 10 = 1040 px, which at 120 px/s gives a duration of
		// about 8.7 s.
		float duration = scrollWidth + scrollMsgLabel.width + 10f; ;
		destPos.x -= duration;
		tweenPos.to = destPos;
		tweenPos.duration = duration / scrollSpeed;
		tweenPos.ResetToBeginning ();
		tweenPos.PlayForward ();
	}
  
	public void OnScrollFinish ()
	{ 
		CheckIsScrollNext ();
	}
}

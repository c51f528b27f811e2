/*
 * Shows a short error or hint message that slides up from below, stays for 1.5 s, then slides
 * further up while fading out. SetData is the animated path and sizes the two frame sprites to the
 * text. SetStaticData only sets the text in place and can schedule the close. Both cancel a
 * pending OnWaitFor first, so a new message restarts the timer rather than being closed early by
 * the previous one.
 */
using Assets.Scripts.Game.WindowCtrl;
using MoonCommonLib;
using UnityEngine;

/// <summary>
/// Description: 错误信息弹窗
/// </summary>
[CustomLuaClass]
public class ErrorMessageTooltip : WindowControl
{
	private UISprite background;
	private UISprite typeSp;
	private UISprite frame;
	private UISprite inframe;
	private UILabel label;
	private TweenAlpha alpha;
	private TweenPosition position;
	private Vector3 downVect;
	private Vector3 upVect;
	private Vector3 normalVect;

	public override void Initialize ()
	{
		background = Find ("Background") as UISprite;
		typeSp = Find ("TypeSprite") as UISprite;
		label = Find ("Label") as UILabel;
		frame = Find ("Bg") as UISprite;
		inframe = Find ("Bg_1") as UISprite;
		downVect = new Vector3 (0, -100, -650);
		upVect = new Vector3 (0, 100, -650);
		normalVect = new Vector3 (0, 0, -650);
		alpha = background.GetComponent<TweenAlpha> ();
		position = background.GetComponent<TweenPosition> ();
		typeSp.gameObject.SetActive (false);
		if (background.GetComponent<Collider> () != null) {
			background.GetComponent<Collider> ().enabled = false;
		}
		       
	}
	
	public void SetStaticData (string content, float time = 0)
	{ 
		CancelInvoke ("OnWaitFor");
		label.text = content;
		background.alpha = 1f;
		background.transform.localPosition = normalVect;
		if (time > 0) {
			Invoke ("OnWaitFor", time);
		}
	}
	
	public void SetData (string content, TipsType type = TipsType.TOP, int fontSiz = 24, bool codlier = true)
	{ 
		// An empty string hides the popup instead of showing it.
		if (content == string.Empty) {
			gameObject.SetActive (false);
			return;
		}
		// The argument is replaced, so the label always uses font size 24.
		fontSiz = 24;
		
		gameObject.SetActive (true);
		CancelInvoke ("OnWaitFor");
		
		label.fontSize = fontSiz;
		label.text = string.Empty + content + string.Empty;
		switch (type) {
		case TipsType.TOP:
		{
			
			AudioManager.Play (AudioEnum.Audio_Tips_Window);
			typeSp.gameObject.SetActive (false);
			label.transform.localPosition = Vector3.zero;
			// Each width grows by one font size per character. For 10 characters at size 24, the
			// inner frame is 240 + 24 - 14 + 150 = 400 and the outer frame is 414, so the inner
			// frame stays 14 px narrower.
			inframe.width = content.Length * label.fontSize + label.fontSize - 14 + 150;
			frame.width = content.Length * label.fontSize + label.fontSize + 150 ;
			
			break;
		}
		default:
			break;
		}
    
		
		// The popup enters by sliding from y -100 to y 0 and fading in over 0.25 s.
		background.transform.localPosition = downVect;
		TweenPosition.Begin (background.gameObject, 0.25f, normalVect);
		background.alpha = 0;

		TweenAlpha.Begin (background.gameObject, 0.25f, 1);
		
		Invoke ("OnWaitFor", 1.5f);
	}

	private void OnWaitFor ()
	{
		background.transform.localPosition = normalVect;
		// The exit moves from y 0 to y 100 while alpha goes to 0; the game object itself stays
		// active.
		TweenPosition.Begin (background.gameObject, 0.25f, upVect);
		background.alpha = 1;
		TweenAlpha.Begin (background.gameObject, 0.25f, 0);
		background.GetComponent<Collider> ().enabled = false;
	}
}

/*
 * Shows an achievement-complete popup for a task. Initialize builds the icon item and hides the
 * window. SetData fills the title, text and icon from the "task" config table, then slides and
 * fades the background in. The OnWaitFor coroutine closes it after two seconds. Initialize must
 * run before either setter, since both use the labels it looks up. Closing clears the busy flag on
 * UIPriorityManager, so the popup acts as one blocking step in that manager's flow.
 */
using Assets.Scripts.Game.Services.Assets;
using Assets.Scripts.Game.WindowCtrl;
using Assets.Scripts.Game.CopyScene.ManagedSingleton;
using Civil.CommonItem;
using Config;
using System.Collections;
using UnityEngine;

/// <summary>
/// 成就系统成就完成
/// </summary>
public class AchievementCompleteTooltip : WindowControl
{
	private UISprite background;
	private UILabel labelTitle;
	private UILabel labelContent;
	private GameObject item;
	private UISprite spriteItem;
	private UISprite spriteQuality;
	private UISprite spriteIconBg;
	private GameObject effect;
	private Vector3 downVect;
	private Vector3 upVect;
	private Vector3 normalVect;

	public override void Initialize ()
	{
		background = Find ("Sprite_BG") as UISprite;
		labelTitle = Find ("Label_Title") as UILabel;
		labelContent = Find ("Label_Content") as UILabel;
		// The shared item is parented under the background at x -188, so it moves and fades
		// together with it.
		item = CivilCommonItem.AddCommonItem (background.transform.gameObject, new Vector2 (-188f, 0));
		spriteItem = item.transform.Find ("Sprite_Icon").GetComponent<UISprite> (); 
		spriteQuality = item.transform.Find ("Sprite_Quality").GetComponent<UISprite> ();
		spriteIconBg = item.transform.Find ("Sprite_IconBg").GetComponent<UISprite> ();
		AddEffect ();
		spriteQuality.spriteName = "Frame-box-b";
		item.gameObject.transform.localScale = Vector3.one;
		// These depths stack the icon background (22) under the icon (24), and the icon under the
		// quality frame (25).
		spriteItem.depth = 24;
		spriteQuality.depth = 25;
		spriteIconBg.depth = 22;
		downVect = new Vector3 (0, 100, -650);
		upVect = new Vector3 (0, -200, -650);
		normalVect = new Vector3 (0, 350, -650);
		// The window starts hidden; only SetData makes it visible.
		transform.gameObject.SetActive (false);
		if (background.GetComponent<Collider> () != null) {
			background.GetComponent<Collider> ().enabled = false;
		}
	}
	
	public void SetStaticData (int taskId, float time = 0)
	{
		// This only fills the labels and does not show the window or start the close timer.
		// Non-positive ids and negative times are ignored.
		if (taskId <= 0 || time < 0) {
			return;
		}
		TaskData taskData = (TaskData)DATA.GetItemInFileById ("task", taskId);
		labelTitle.text = taskData.name;
		labelContent.text = taskData.info;
	}

	private void AddEffect ()
	{
		if (effect == null) {
			GameObject effect = ResourceLoader.Instantiate ("UI/Tooltip/Effect_dacheng", background.gameObject);
			effect.transform.localPosition = new Vector3 (0, 155, 0);
		}
	}
	
	public void SetData (int taskId, TipsType type = TipsType.TOP, bool codlier = true)
	{
		if (taskId <= 0) {
			gameObject.SetActive (false);
			return;
		}
		// Passing false leaves the collider as it was instead of disabling it; OnWaitFor disables
		// it when the popup closes.
		if (codlier) {
			background.GetComponent<Collider> ().enabled = codlier;
		}
		gameObject.SetActive (true);
		item.gameObject.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		CancelInvoke ("OnWaitFor");
		TaskData taskData = (TaskData)DATA.GetItemInFileById ("task", taskId);
		labelTitle.text = taskData.name;
		labelContent.text = taskData.info;
		SpriteProxy.SetSpriteProxy (spriteItem, ResPath.ConsumeAtlas);
		spriteItem.spriteName = taskData.mission_icon.ToString ();
		// The background moves from y 100 to y 350 over 0.25 s while its alpha goes from 0 to 1.
		background.transform.localPosition = downVect;
		TweenPosition.Begin (background.gameObject, 0.25f, normalVect);
		background.alpha = 0f;
		TweenAlpha.Begin (background.gameObject, 0.25f, 1f);
		StartCoroutine (OnWaitFor ());
	}
	
	private IEnumerator OnWaitFor ()
	{
		yield return new WaitForSeconds (2);
		background.transform.localPosition = normalVect;
		background.alpha = 1f;
		TweenAlpha.Begin (background.gameObject, 0.25f, 0f);
		background.GetComponent<Collider> ().enabled = false;
		gameObject.SetActive (false);
		// Releases the priority manager so whatever it holds back can continue.
		SingletonMono<UIPriorityManager>.Instance.busy = false;
	}
}

/*
 * Scales its window in from zero when enabled and out to zero when disabled, over 0.2 seconds of
 * real time, using one shared TweenScale. The enable and disable flags switch each animation off,
 * and each optional callback runs when its tween finishes.
 */
using UnityEngine;

/// <summary>
/// 窗口动画
/// </summary>
public class OpenAnimation : WindowControl {
	public delegate void EnableCallback ();

	public delegate void DisEnableCallback ();

	public EnableCallback enableCallback;

	public DisEnableCallback disEnableCallback;

	public bool enable = true;
	public bool disable = true;

	protected override void OnEnable () {
		if (enable == false)
			return;
		TweenScale tweenScale = GetComponent<TweenScale> ();
		// Setup and the callback are attached only when no TweenScale exists yet. An existing
		// TweenScale is set back to open from zero to one and replayed without the callback.
		if (tweenScale == null) {
			tweenScale = gameObject.AddComponent<TweenScale> ();
			if (enableCallback != null) {
				// The callback clears the tween's finish list after it runs, so it fires only
				// once.
				tweenScale.SetOnFinished (delegate {
					enableCallback ();
					tweenScale.onFinished.Clear ();
				});
			}
			tweenScale.from = Vector3.zero;
			tweenScale.to = Vector3.one;
			tweenScale.style = UITweener.Style.Once;
			tweenScale.duration = 0.2f;
			tweenScale.ignoreTimeScale = true;
		} else {
			tweenScale.onFinished.Clear ();
			tweenScale.from = Vector3.zero;
			tweenScale.to = Vector3.one;
		}
		tweenScale.ResetToBeginning ();
		tweenScale.PlayForward ();
	}

	protected override void OnDisable () {
		if (disable == false)
			return;
		// Unlike the enable path, closing always resets the style, duration and timing, and
		// replaces any finish handlers.
		TweenScale twScale = GetComponent<TweenScale> ();
		if (twScale == null)
			twScale = gameObject.AddComponent<TweenScale> ();
		twScale.onFinished.Clear ();
		if (disEnableCallback != null) {
			twScale.SetOnFinished (delegate {
				disEnableCallback ();
				twScale.onFinished.Clear ();
			});
		}
		twScale.from = Vector3.one;
		twScale.to = Vector3.zero;
		twScale.style = UITweener.Style.Once;
		twScale.duration = 0.2f;
		// ignoreTimeScale keeps the tween running while Time.timeScale is zero.
		twScale.ignoreTimeScale = true;
		twScale.ResetToBeginning ();
		twScale.PlayForward ();
	}
}

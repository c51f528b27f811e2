/*
 * Responds to NGUI press and click messages. A press scales tweenTarget up to `pressed`, and a
 * release scales it back to mScale. A click plays a sound chosen by ButtonType. Close,
 * Normal_Sound and Tab buttons skip the scaling and only play their sound.
 */
using UnityEngine;

public class GameButtonScale : MonoBehaviour
{
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;
	
	Vector3 mScale = Vector3.one;
	
	[HideInInspector][SerializeField] public Transform tweenTarget;

	public Button_Type ButtonType;
	
	bool mStarted = false;
	
	void Start ()
	{
		if (!mStarted)
		{
			mStarted = true;
			if (tweenTarget == null) tweenTarget = transform;
		}
	}
	
	/// <summary>
	/// Snaps any running TweenScale back to the rest scale and stops it, so a button disabled
	/// mid-press does not stay enlarged.
	/// </summary>
	void OnDisable()
	{
		if (mStarted && (tweenTarget != null))
		{
			TweenScale ts = tweenTarget.GetComponent<TweenScale>();
			
			if (ts != null)
			{
				ts.value = mScale;
				ts.enabled = false;
			}
		}
	}
	
	void OnPress(bool isPressed)
	{
		if(ButtonType == Button_Type.Close || ButtonType == Button_Type.Normal_Sound || ButtonType == Button_Type.Tab)
		{
			return;
		}

		if (enabled)
		{
			if (!mStarted)
			{
				// OnPress can arrive before Start has run, so initialization is forced here to
				// make sure tweenTarget is set before the tween uses it.
				Start();
			}
			
			TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? pressed : mScale).method = UITweener.Method.EaseInOut;
		}
	}

	void OnClick()
	{
		// Normal and Normal_Sound share the click sound; any other ButtonType plays nothing.
		switch (ButtonType)
		{
		case Button_Type.Normal:
		case Button_Type.Normal_Sound:
			AudioManager.Play(AudioEnum.Audio_Button_Click);
			break;
		case Button_Type.Close:
			AudioManager.Play(AudioEnum.Audio_Close_Button_Click);
			break;
		case Button_Type.Tab:
			AudioManager.Play(AudioEnum.Audio_Label_Switching);
			break;
		}
	}
}

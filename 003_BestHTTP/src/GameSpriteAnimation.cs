/*
 * Extends UISpriteAnimation with a stay flag that decides whether the GameObject stays active once
 * the animation stops or pauses. Update advances frames at mFPS using real time. Play, Pause and
 * Reset switch mActive together with the object's active state.
 */
using UnityEngine;

public class GameSpriteAnimation : UISpriteAnimation
{
    protected bool mStay = true;

    public bool stay
    {
        get { return mStay; }
        set { mStay = value; }
    }

    protected override void Update()
    {
        if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0)
        {
            mDelta += RealTime.deltaTime;
            float rate = 1f / mFPS;
            // Time accumulates in mDelta. With mFPS 10 the rate is 0.1 s, so once mDelta passes
            // 0.1 one frame advances and 0.1 is subtracted, keeping the remainder. At most one
            // frame advances per Update.
            if (rate < mDelta)
            {
                mDelta = (rate > 0f) ? mDelta - rate : 0f;
                // After the last frame the index wraps to 0. A non-looping animation goes inactive
                // here, and the object hides unless stay is true.
                if (++mIndex >= mSpriteNames.Count)
                {
                    mIndex = 0;
                    mActive = mLoop;
                    Debug.LogError(" update   " + mStay);
                    gameObject.SetActive(mActive || mStay);
                }

                // When the animation has just stopped, the sprite is not reset to frame 0, so the
                // last frame stays on screen.
                if (mActive)
                {
                    mSprite.spriteName = mSpriteNames[mIndex];

                    if (mSnap)
                    {
                        mSprite.MakePixelPerfect();
                    }
                }
            }
        }
    }

    public void PlayAnimation()
    {
        mActive = true;
        gameObject.SetActive(true);
        Debug.LogError(" Play   " + mActive);
    }

    public void PauseAnimation()
    {
        mActive = false;
        gameObject.SetActive(mStay);
        Debug.LogError(" Pause   " + mActive);
    }

    /// <summary>
    /// Restarts from frame 0 and shows that frame at once, instead of waiting for the next frame
    /// tick.
    /// </summary>
    public void ResetAnimation()
    {
        mActive = true;
        mIndex = 0;
        gameObject.SetActive(true);
        Debug.LogError(" ResetToBeginning   " + mActive);

        if (mSprite != null && mSpriteNames.Count > 0)
        {
            mSprite.spriteName = mSpriteNames[mIndex];

            if (mSnap)
            {
                mSprite.MakePixelPerfect();
            }
        }
    }
}

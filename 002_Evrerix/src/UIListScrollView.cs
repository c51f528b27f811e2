/*
 * Scroll view whose content bounds can be overridden, either with a whole custom box or with a
 * replacement max or min corner.
 */
using System;
using UnityEngine;

public class UIListScrollView : UIScrollView {
    Bounds mCustomBounds;
    Vector3 mBoundsMax;
    Vector3 mBoundsMin;

    public Bounds CustomBounds {
        set {
            mCustomBounds = value;
        }
    }

    public Vector3 BoundsMax {
        set {
            mBoundsMax = value;
        }
    }

    public Vector3 BoundsMin {
        set {
            mBoundsMin = value;
        }
    }

	public override Bounds bounds
    {
        get
        {
            // A custom box with non-zero size wins on every call; giving it zero size again falls
            // through to the computed bounds.
            if(!mCustomBounds.size.Equals(Vector3.zero))
            {
                return mCustomBounds;
            }

            // The computed bounds are cached, so BoundsMax and BoundsMin take effect only when the
            // bounds are recomputed. A zero vector means no override, so a corner cannot be forced
            // to the origin.
            if (!mCalculatedBounds)
            {
                mCalculatedBounds = true;
                mTrans = transform;
                mBounds = NGUIMath.CalculateRelativeWidgetBounds(mTrans, mTrans);
                if(mBoundsMax != Vector3.zero)
                {
                    mBounds.max = mBoundsMax;
                }
                if(mBoundsMin != Vector3.zero)
                {
                    mBounds.min = mBoundsMin;
                }
            }
            return mBounds;
        }
    }
}

/*
 * Lets a subclass receive Data at any time but apply it in CommitData only after Start. Data set
 * before Start is marked and committed once Start runs; data set later is committed at once.
 */
using UnityEngine;

public class UIScriptBehaviour : WindowControl {
   
	protected bool mIsStart;
	protected bool mInvalidate;
	protected object mData;

	protected override void Start () {
		base.Start ();
		mIsStart = true;
        // The component disables itself, so Unity stops calling its Update.
        this.enabled = false;
		Validate();
	}

	protected virtual void CommitData () {}

	public virtual void Validate () {
		if (mInvalidate) {
			mInvalidate = false;
			CommitData ();
        }
	}

    public virtual void InvalidNow()
    {
		if(mIsStart)
        {
			CommitData();
		}
        else
        {
			mInvalidate = true;
		}
    }

	public virtual object Data
    {
        get { return mData; }
        set
        {
			mData = value;
			InvalidNow();
        }
    }
}

using System;
using UnityEngine;

/// <summary>
/// Revenue item. When cloned on drag, the original stays in place and only the clone is dragged,
/// then it reports the target and destroys itself.
/// </summary>
public class CityWarDragItem : UIDragDropItem
{
    private Transform trans_collider;

    protected override void StartDragging()
    {
        if (!mDragging)
        {
            if (cloneOnDrag)
            {
                if (trans_collider == null)
                {
                    // Expects a sibling named "Collider" under the grandparent. It is shown during
                    // drag as the drop surface that clears an assignment.
                    trans_collider = transform.parent.parent.Find("Collider");
                }
                NGUITools.SetActive(trans_collider.gameObject, true);
                var item = NGUITools.AddChild(transform.parent.gameObject, gameObject);
                item.name = gameObject.name;
                item.transform.localPosition = transform.localPosition;
                item.transform.localRotation = transform.localRotation;
                item.transform.localScale = transform.localScale;
                var sprite = item.GetComponentsInChildren<UISprite>();
                for (int i = 0, length=sprite.Length; i < length; i++)
                {
                    var temp = sprite[i];
                    // Lifts the clone 50 depth units so it draws above the original and the other
                    // items while dragging.
                    temp.depth += 50;
                }
                var label = item.GetComponentsInChildren<UILabel>();
                for (int i = 0,length=label.Length; i < length; i++)
                {
                    var temp = label[i];
                    temp.depth += 50;
                }
                // The touch now drags the clone, so drop events go to the clone and not to this
                // item.
                UICamera.currentTouch.dragged = item;
                var addDrag = item.GetComponent<CityWarDragItem>();
                addDrag.mDragging = true;
                // Called by hand so the clone caches its components before OnDragDropStart uses
                // them.
                addDrag.Start();
                addDrag.OnDragDropStart();
            }
            else
            {
                mDragging = true;
                OnDragDropStart();
            }
        }
    }

    protected override void OnDragDropStart()
    {
        // Disable the scroll view
        if (mDragScrollView != null) mDragScrollView.enabled = false;

        // Disable the collider so that it doesn't catch mouse events
        if (mButton != null)
        {
            mButton.isEnabled = false;
        }
        else if (mCollider != null)
        {
            mCollider.enabled = false;
        }
        else if (mCollider2D != null)
        {
            mCollider2D.enabled = false;
        }

        mTouchID = UICamera.currentTouchID;

        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);

        // Re-parent the item
        if (UIDragDropRoot.root != null) mTrans.parent = UIDragDropRoot.root;

        // Don't allow the dragged item to be occluded while dragging
        {
            var pos = mTrans.localPosition;
            pos.z = 0f;
            mTrans.localPosition = pos;
        }

        // Disable the spring movement
        TweenPosition tp = GetComponent<TweenPosition>();
        if (tp != null) tp.enabled = false;

        SpringPosition sp = GetComponent<SpringPosition>();
        if (sp != null) sp.enabled = false;

        NGUITools.MarkParentAsChanged(gameObject);
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        if (!cloneOnDrag)
        {
            mTouchID = int.MinValue;

            // Re-enable the collider
            if (mButton != null)
            {
                mButton.isEnabled = true;
            }
            else if (mCollider != null)
            {
                mCollider.enabled = true;
            }
            else if (mCollider2D != null)
            {
                mCollider2D.enabled = true;
            }

            // Is there a droppable container?
            UIDragDropContainer container = surface ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;

            if (container != null)
            {
                // Container found -- parent this object to the container
                mTrans.parent = (container.reparentTarget != null) ? container.reparentTarget : container.transform;
                Vector3 pos = mTrans.localPosition;
                pos.z = 0f;
                mTrans.localPosition = pos;
            }
            else
            {
                // No valid container under the mouse -- revert the item's parent
                mTrans.parent = mParent;
            }

            mParent = mTrans.parent;

            // Re-enable the drag scroll view
            if (mDragScrollView != null) StartCoroutine(EnableDragScrollView());

            // Notify the widgets that the parent has been changed
            NGUITools.MarkParentAsChanged(gameObject);

            // Notify the item that it has been released
            OnDragDropEnd();
        }
        else
        {
            // Item and slot names must be integers. A drop on "Collider" sends -1 as the slot. A
            // drop on no surface, or on one whose name is not an integer, sends nothing.
            int slot;
            if (surface != null && surface.name.Equals("Collider"))
            {
                Messenger.Broadcast(CityWarEvent.CG_REVENUE.ToString(), int.Parse(gameObject.name), -1);
            }
            else if (surface != null && int.TryParse(surface.name, out slot))
            {
                Messenger.Broadcast(CityWarEvent.CG_REVENUE.ToString(), int.Parse(gameObject.name), slot);
            }
            NGUITools.Destroy(gameObject);
        }
    }
}

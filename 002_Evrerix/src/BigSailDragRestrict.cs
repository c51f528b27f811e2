/*
 * Keeps the big voyage map within a fixed horizontal range: after each frame's updates, and
 * whenever asked directly, any local x beyond ±3200 is clamped back to the edge.
 */
using UnityEngine;
/// <summary>
/// 拖拽限制
/// </summary>
public class BigSailDragRestrict : MonoBehaviour
{
    private int xright;
    private int xleft;
    private Transform mTranform;
    private bool init = false;
    public BigSailDragRestrict() 
    { 
    
    }

    /// <summary>
    /// Lazy set-up, so that Restrict also works when another script calls it before this
    /// component's first LateUpdate.
    /// </summary>
    private void Init() 
    {
        if (init)
        {
            return;
        }
        init = true;
        mTranform = transform;
        xright = 3200;
        xleft = xright * -1;
    }

    /// <summary>
    /// Runs after the frame's drag movement, so the map never stays past an edge when it is drawn.
    /// </summary>
    void LateUpdate()
    {
        Restrict();
    }

    public void Restrict()
    {
        Init();
        Vector3 pos = mTranform.localPosition;
        // Only x is limited; y and z are left as they are. For example, x = 4000 becomes 3200 and
        // x = -5000 becomes -3200.
        if (pos.x > xright)
        {
            pos.x = xright;
            mTranform.localPosition = pos;
        }
        else if (pos.x < xleft)
        {
            pos.x = xleft;
            mTranform.localPosition = pos;
        }
    }
}

/*
 * Replaces the NGUI drag step for the zone screen: when CruciataVO.isCheck is true it moves the
 * view and its clip offset in opposite directions, refusing moves past a fixed bound. When isCheck
 * is false it snaps once to the stored zone position, then turns isCheck back on.
 */
using UnityEngine;


//攻城拔寨界面的滚动
public class CruciataScrollView : UIScrollView
{
    Vector3 currentPos;
    float tempX;
    public bool isCheck = true;
    int num = 1290;
   /// <summary>
   /// Blocked moves: if the new clip x passes 1290 and the previous view x is more than 1390 from
   /// zero, the position is restored and the clip offset left untouched. For example, clip x 1300
   /// with previous x -1400 is refused.
   /// </summary>
   public override void MoveRelative(Vector3 relative)
    {
        currentPos = mTrans.localPosition;
        mTrans.localPosition += relative;
    
        Vector2 co = mPanel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        isCheck = GlobalData.CruciataVO.isCheck;
        if (isCheck)
        {
            bool ischeckFlag = checkOpenMove(co.x);
            if (!ischeckFlag)
            {
                int numInt = 1;
                if (System.Math.Abs(currentPos.x) > (numInt * num + 100))
                {
                    mTrans.localPosition = currentPos;
                    return;
                }
            }
            mPanel.clipOffset = co;  
           
        }
        else
        {
            Vector3 temp = GlobalData.CruciataVO.GetZonePostion();
            mTrans.localPosition = new Vector3(-temp.x, 53, 0);
            mPanel.clipOffset = new Vector2(temp.x, temp.y);
        }
        UpdateScrollbars(false);
        GlobalData.CruciataVO.isCheck = true;

    }

    //只是滚动界面（不考虑边界问题）
   public void MoveRel(Vector3 relative)
    {
        mTrans.localPosition += relative;

        Vector2 co = mPanel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        mPanel.clipOffset = co;
    }

    private bool checkOpenMove(float x) {
        bool isCheck = true;
        int num1 = 1;
        if (x > (num1 * num))
        {
           
            isCheck = false;
        }
        return isCheck;
    }

    private void setCurrentZoneId(float X)
    {
        if (tempX < X)
        {
            GlobalData.CruciataVO.currentZoneId++;
        }
        else
        {
            GlobalData.CruciataVO.currentZoneId--;
        }
        tempX = X;
    }

}

/*
 * Shows the farm red dot when the house function is open and a plant can be collected. The check
 * runs on each house red-dot message and 0.5 seconds after each enable.
 */
using UnityEngine;
using Civil.Data;

public class RedTipsFarm : MonoBehaviour
{
    private GameObject redTips;
    private bool isOpen;

    private void Awake()
    {
        redTips = transform.FindChild("SpriteHint").gameObject;
        NGUITools.SetActive(redTips, false);
        Messenger.AddListener("HouseEvent_updateHouseRedTips", OnUpdateHouseRedTips);
    }

    protected void OnDestroy()
    {
        Messenger.RemoveListener("HouseEvent_updateHouseRedTips", OnUpdateHouseRedTips);
    }

    void OnEnable()
    {
        // The delayed check is cancelled in OnDisable, so it cannot fire after the object is
        // disabled.
        Invoke("OnUpdateHouseRedTips", 0.5f);
    }

    void OnDisable()
    {
        CancelInvoke("OnUpdateHouseRedTips");
    }

    /// <summary>
    /// 更新房屋小红点
    /// </summary>
    private void OnUpdateHouseRedTips()
    {
        NGUITools.SetActive(redTips, CheckHouse());
    }

    /// <summary>
    /// 检查房屋红点
    /// </summary>
    private bool CheckHouse()
    {
        // isOpen stays true once set, so after the function opens, GetState is no longer queried.
        isOpen = isOpen || GlobalData.FunctionOpenVO.GetState(EFunctions.House);
        if (!isOpen)
        {
            return false;
        }

        if (GlobalData.HouseVO.CanGetPlant())
        {
            return true;
        }
        return false;
    }
}

/*
 * Extends the item slot with a name label and a claimed marker for one exchange gift. SetData
 * resolves an output id to its first output entry and writes the item name and count into the
 * label inside a quality colour tag. It then reuses the base int SetItemData to draw the icon,
 * frame and count.
 */
using UnityEngine;
using Table;
using StoneInfo = Config.StoneInfo;
using Config;
using Assets.Scripts.utils;
public class ExchangeGiftItem : CommonItem
{

    private GameObject alreadyGetObj;
    private UILabel infoLabel;

    /// <summary>
    /// Separate from the base class's init flag; this one covers only the label and the marker.
    /// </summary>
    private bool init;

    private void Init()
    {
        if (init)
            return;
        init = true;
        infoLabel = transform.Find("Label").GetComponent<UILabel>();
        alreadyGetObj = transform.Find("AlreadyGet").gameObject;
    }

    //显示已领取状态
    public void ShowAlreadyGet()
    {
        Init();
        alreadyGetObj.SetActive(true);
    }

    public void HideAlreadyGet()
    {
        Init();
        alreadyGetObj.SetActive(false);
    }

    public void TurnToFront()
    {
        Init();
    }

    //设置道具
    public void SetData(int outputId)
    {
        Init();
        OutputDataVO outputdatavo = GlobalData.OutputDataMng.GetNewOutPut(outputId.ToString());
        if (outputdatavo == null)
        {
            // An unknown id returns without touching the slot.
            return;
        }
        OutputDataBaseVO outputbaseVO = outputdatavo.NewOwnLists[0];
        ItemVo itemVo = GlobalData.ItemDataMng.GetItemData(outputbaseVO.outputid);
        // With quality colour C, name N and Number "2", the label reads "[C]N x2[-]".
        infoLabel.text = "[" + GameColorUtils.GetColorByQuality((byte)itemVo.quality) + "]" + itemVo.name + " x" + outputbaseVO.Number + "[-]";
        SetItemData(outputId);
    }
}

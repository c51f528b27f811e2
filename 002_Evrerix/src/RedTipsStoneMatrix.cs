/*
 * Shows the stone-matrix red dot whenever the update message arrives and a bag stone could be
 * slotted. It uses the goHint and isOpen fields from BaseRedTips. The check chains through
 * CanAddItem, SetCenterData, CanPutIn and HasItemNum, and stops at the first rune with a free
 * matching slot.
 */
using Civil.Data;
using UnityEngine;
using System.Collections.Generic;

public class RedTipsStoneMatrix : BaseRedTips
{
    protected override void Awake()
    {
        base.Awake();
        Messenger.AddListener("StoneMatrixEvent_UpdateRedTips", OnUpdateRedTips);
    }


    protected override void OnDestroy()
    {
        base.OnDestroy();
        Messenger.RemoveListener("StoneMatrixEvent_UpdateRedTips", OnUpdateRedTips);
    }


    protected override void OnUpdateRedTips()
    {
        NGUITools.SetActive(goHint, CheckRedTips());
    }

    private bool CheckRedTips()
    {
        // isOpen stays true once set, so GetState is no longer queried after the function opens.
        isOpen = isOpen || GlobalData.FunctionOpenVO.GetState(EFunctions.SadolMatrix);
        if (!isOpen)
        {
            return false;
        }

        if (CanAddItem())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 玩家是否有可装配的法则石
    /// </summary>
    private bool CanAddItem()
    {
        listRune[] runes = GlobalData.StoneDataMng.GetMainInfo();
        return SetCenterData(runes);
    }

    public bool SetCenterData(listRune[] runes)
    {
        // A null or empty rune list yields false without reading the bag.
        if (runes != null && runes.Length > 0 && CanPutIn(runes))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 玩家包裹中是否有可装配法则石
    /// </summary>
    /// <param name="listRune"></param>
    private bool CanPutIn(listRune[] listRune)
    {
        // Reads bag items of category 13; an empty list means there is nothing to slot.
        List<ItemVo> listItemVo = GlobalData.ItemDataMng.GetItems(13);
        if (listItemVo.Count == 0)
        {
            return false;
        }

        Law_stone_attrData attrData = new Law_stone_attrData();
        int attrType = -1;
        int count = listItemVo.Count;
        for (int i = 0; i < count; i++)
        {
            // Items with model id 500001 are skipped.
            if (listItemVo[i].itemModelId == 500001)
            {
                continue;
            }
            attrData = GlobalData.StoneDataMng.GetData(listItemVo[i].itemModelId);
            for (int j = 0, length = listRune.Length; j < length; j++)
            {
                // A stone is only tested against runes with the same runeType.
                if (listRune[j].runeType != attrData.runeType)
                {
                    continue;
                }
                if (HasItemNum(listRune[j], attrData.attrType))
                {
                    return true;
                }
            }

        }
        return false;
    }

    private bool HasItemNum(listRune rune, int attrType)
    {
        int num = 0;
        int num2 = 0;
        Law_stone_attrData attrData = new Law_stone_attrData();
        if (rune.equipList != null && rune.equipList.Length > 0)
        {
            for (int i = 0; i < rune.equipList.Length; i++)
            {
                if (rune.equipList[i].itemId == 0)
                {
                    num2++;
                }
                else
                {
                    attrData = GlobalData.StoneDataMng.GetData(rune.equipList[i].itemId);
                    if (attrData.attrType == attrType)
                    {
                        num++;
                    }

                }
            }
        }
        // True when the rune has at least one empty slot (itemId 0) and fewer than runeType + 1
        // equipped stones share the given attrType. Example: runeType 2 with slots [0, A, A],
        // where A matches: num2 = 1 and num = 2 < 3, so true. A null or empty equipList gives num2
        // = 0, so false.
        return num2 > 0 && num < rune.runeType + 1;
    }
}

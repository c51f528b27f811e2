/*
 * A CommonItem that can be filled from an untyped object. Null or non-ItemVo values are ignored,
 * and an ItemVo is passed to SetItemData with true.
 */
using UnityEngine;
using System;

public class BigSailItem : CommonItem
{
    public BigSailItem() : base()
    {

    }

    public void OnSetItemData(System.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        ItemVo vo = obj as ItemVo;
        if (vo == null)
        {
            return;
        }
        SetItemData(vo, true);
    }

}

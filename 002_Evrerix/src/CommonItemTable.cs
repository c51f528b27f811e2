/*
 * Builds a grid of item slots from an array of output ids. ShowOutputList lazily finds the grid
 * and a template child, then destroys the slots from the previous call. It clones the template
 * under the grid for each nonzero id, binds each clone through CommonItem.SetItemData, and asks
 * the grid to reposition.
 */
using UnityEngine;
using Config;
using System.Collections.Generic;
using Table;

public class CommonItemTable : MonoBehaviour
{
    private bool init = false;
    protected UIGrid outputListGrid;
    private GameObject outputItemPref;
    /// <summary>
    /// Slots created by the last call; they are owned here and destroyed on the next call.
    /// </summary>
    private List<GameObject> outputObjs = new List<GameObject>();
 
    private void Init()
    {
        if (init)
            return;
        init = true;
        outputListGrid = transform.Find("Grid").GetComponent<UIGrid>();
        outputItemPref = transform.Find("item").gameObject;
    }

    //展示output列表
    public void ShowOutputList(int[] ouputIds)
    {
        Init();
        //清空相关数据
        for (int i=0;i<outputObjs.Count;i++)
        {
            GameObjectUtility.DestoryGameObject(outputObjs[i], false);
        }
        outputObjs.Clear();
        //添加新物体
        for (int i=0;i<ouputIds.Length;i++)
        {
            // Zero ids are skipped, so they leave no gap in the grid.
            if (ouputIds[i] != 0)
            {
                GameObject temp = NGUITools.AddChild(outputListGrid.gameObject, outputItemPref);
                temp.SetActive(true);
                CommonItem commonitem = temp.AddMissingComponent<CommonItem>();
                commonitem.SetItemData(ouputIds[i]);
                outputObjs.Add(temp);
            }
        }
        outputListGrid.repositionNow = true;
    }
}

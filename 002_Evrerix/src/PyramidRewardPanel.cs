/*
 * Lists the rewards of one pyramid chest in a grid. SetBoxesId destroys the rows from the previous
 * call and looks up the chest by model id. It then fetches the chest's output through Output_id
 * and adds one cloned RewardItem row per entry in NewOwnLists, repositioning the grid at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PyramidRewardPanel : DomamolDialogBase
{

    private UIGrid gridObj;
    private GameObject itemPrfab;
    private List<GameObject> itemList;
    private List<PyRewardItem> rewardList;
   
    protected override void Initialize()
    {
        base.Initialize();
		allowMaskClick = true;
        
        gridObj = Find("Reward_Grid") as UIGrid;
        itemPrfab = Find("RewardItem") as GameObject;
        (Find("Label_Title") as UILabel).text = LS.Str("Pyramidmap_center_title");
    }
    /// <summary>
    /// Nothing runs until the returned enumerator is iterated, for example through StartCoroutine.
    /// All the work happens before the only yield. A modelId missing from PyramidChestDic throws
    /// KeyNotFoundException.
    /// </summary>
    public IEnumerator SetBoxesId(int modelId)
    {
		// rewardList is null only before the first call, so both lists are created then and
		// otherwise emptied together.
		if (rewardList == null)
		{
			itemList = new List<GameObject>();
			rewardList = new List<PyRewardItem>();
		}
		else
		{
			for (int i = 0; i < itemList.Count; i++)
			{
				GameObject temgo = itemList[i];
				temgo.transform.parent = null;
				DestroyImmediate(temgo);
			}
			itemList.Clear();
			rewardList.Clear();
		}
        
        Dictionary<int, PyramidChestVo> map_Boxes = GlobalData.PyramidDataManager.PyramidChestDic;
        PyramidChestVo vo = map_Boxes[modelId];
        OutputDataVO outVo = GlobalData.OutputDataMng.GetNewOutPut(vo.Output_id.ToString());
        for (int i = 0; i < outVo.NewOwnLists.Count; i++)
        {
			GameObject go = null;
			go = NGUITools.AddChild(gridObj.gameObject, itemPrfab);
			
			itemList.Add(go);
			NGUITools.SetActive(go, true);
			PyRewardItem PyramidReward = NGUITools.AddMissingComponent<PyRewardItem>(go);
			PyramidReward.UpdataData(outVo.NewOwnLists[i]);
			rewardList.Add(PyramidReward);
        }
        // Reposition lays out the rows after all of them are added.
        gridObj.Reposition();
        yield return null;
    }
}

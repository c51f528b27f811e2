/*
 * Builds horizontal rows of reward cells. A single shared instance creates one reward prefab per
 * item under a new container and returns the container unparented for the caller to place.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Common.Component.TooltipNg;
using Assets.Scripts.Common.ResourceManager;
using Assets.Scripts.Model;

public class SweepRewardManager
{
    public static readonly SweepRewardManager Instance = new SweepRewardManager();
    
    private SweepRewardManager() { }

    public void Init()
    {

    }

    /// <summary>
    /// 根据物品列表创建新的GO
    /// </summary>
    /// <param name="list"></param>
    /// <param name="spacex"></param>
    /// <returns></returns>
    public GameObject CreatInstancesByOutputId(List<ItemVo> list, int spacex = 120)
    {
        // The returned container is on layer 8 at unit scale; an empty list yields an empty
        // container.
        GameObject target = new GameObject();
        target.layer = 8;
        target.name = "OutputContainer";
        target.transform.localScale = Vector3.one;

        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            var resource = ResourceLoader.Instantiate("Prefabs/Result/Reward", target);
            resource.AddComponent<SweepRewardItem>();
            SweepRewardItem component = resource.GetComponent<SweepRewardItem>();

            // Cell i sits at x = spacex * i; with the default 120, three items land at 0, 120 and
            // 240.
            resource.transform.localPosition = new Vector3(spacex * i, 0);
            resource.transform.parent = target.transform;

            component.SetData(list[i]);
        }

        return target;
    }        
}

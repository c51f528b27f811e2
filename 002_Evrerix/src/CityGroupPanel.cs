using UnityEngine;

/// <summary>
/// The big map's city groups: a child named after a city id is shown once the player holds the
/// city, checked when the map has its cities.
/// </summary>
public class CityGroupPanel : WindowLayerBase
{
    public BigMapInstance instance;

    public override void Initialize()
    {
        Messenger.AddListener("initBigmapFinish", Refresh);
    }

    public void Refresh()
    {
        foreach (int cityId in GlobalData.CitySystemVo.CityDictionary.Keys)
        {
            Transform group = FindTransform(transform, cityId.ToString());
            if (group != null)
                group.gameObject.SetActive(true);
        }
    }

    public override void Dispose()
    {
        Messenger.RemoveListener("initBigmapFinish", Refresh);
    }
}

using UnityEngine;

/// <summary>
/// The big map's fog of war: a child named after a city id covers that city until the player has
/// reached it. The first Init after entering the map tells the map the fog is ready.
/// </summary>
public class FogOfWarPanel : WindowLayerBase
{
    public const string FirstTimeEvent = "bm_fog_of_war_first_time";
    public BigMapInstance instance;
    private bool initialized;

    public override void Initialize()
    {
        initialized = false;
    }

    public void Init()
    {
        foreach (int cityId in GlobalData.CitySystemVo.CityDictionary.Keys)
        {
            Transform fog = FindTransform(transform, cityId.ToString());
            if (fog != null)
                fog.gameObject.SetActive(false);
        }
        if (initialized)
            return;
        initialized = true;
        Messenger.Broadcast(FirstTimeEvent);
    }
}

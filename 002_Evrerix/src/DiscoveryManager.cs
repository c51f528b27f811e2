using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The discovery part of the city panel: shows what exploring the city can give and explores it
/// when the button is pressed.
/// </summary>
public class DiscoveryManager : WindowControl
{
    /// <summary>One reward icon: the item's sprite under the given transform.</summary>
    public class Award
    {
        public Transform transform;
        public int id;

        public Award(Transform transform)
        {
            this.transform = transform;
        }

        public void UpdateInfo(int itemId)
        {
            id = itemId;
            UISprite icon = transform.GetComponentInChildren<UISprite>();
            ItemData item = DATA.GetItemInFileById("item", itemId) as ItemData;
            if (icon != null && item != null)
                icon.spriteName = item.icon.ToString();
        }
    }

    public CityDiscoveryPanel cityDiscoveryPanel;
    public int cityId;
    private readonly List<Award> awards = new List<Award>();
    private GameObject awardPrefab;

    public override void Initialize()
    {
        base.Initialize();
        awardPrefab = Find("AwardItem") as GameObject;
        GameObject button = Find("Btn_Explore") as GameObject;
        if (button != null)
            UIEventListener.Get(button).onClick = go => CitySystemDataModel.Instance.CG_EXPLORE(cityId);
    }

    public void SetCityId(int id)
    {
        cityId = id;
        CityDiscoveryAwardVo vo = GlobalData.CityDiscoveryDataMng.GetAwardByCityId(id);
        List<int> list = vo != null ? vo.Awards : new List<int>();
        foreach (Award award in awards)
            Destroy(award.transform.gameObject);
        awards.Clear();
        if (awardPrefab == null)
            return;
        foreach (int itemId in list)
        {
            Award award = new Award(NGUITools.AddChild(awardPrefab.transform.parent.gameObject, awardPrefab).transform);
            award.transform.gameObject.SetActive(true);
            award.UpdateInfo(itemId);
            awards.Add(award);
        }
    }
}

/*
 * Shows, for one city, the items exploring it can give, as icons cloned from an AwardItem
 * template, and the explore count on a label. Initialize finds these parts and wires the
 * Btn_Explore and Btn_ManyExplore clicks to CitySystemDataModel requests for the current cityId.
 * The count label refreshes on each cde_GC_GET_EXPLORE_INFO broadcast until Dispose removes the
 * listener. SetCityId must follow Initialize, since it needs the template.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The discovery part of the city panel: shows what exploring the city can give and the explores made, and explores
/// it once or many times when its buttons are pressed.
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

        /// <summary>
        /// The id is stored even when the item row or the sprite is missing; in that case the icon
        /// keeps its previous sprite.
        /// </summary>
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
    private UILabel countLabel;

    public override void Initialize()
    {
        base.Initialize();
        awardPrefab = Find("AwardItem") as GameObject;
        countLabel = Find("Label_Count") as UILabel;
        GameObject button = Find("Btn_Explore") as GameObject;
        // The handlers read cityId when clicked, so a later SetCityId retargets both buttons.
        if (button != null)
            UIEventListener.Get(button).onClick = go => CitySystemDataModel.Instance.CG_EXPLORE_CITY(cityId);
        UIEventListener.Get(Find("Btn_ManyExplore") as GameObject).onClick = go => CitySystemDataModel.Instance.CG_MANY_EXPLORE_CITY(cityId);
        Messenger.AddListener(CityDiscoveryEvent.cde_GC_GET_EXPLORE_INFO.ToString(), ShowCount);
    }

    public override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(CityDiscoveryEvent.cde_GC_GET_EXPLORE_INFO.ToString(), ShowCount);
    }

    private void ShowCount()
    {
        countLabel.text = GlobalData.CityDiscoveryDataMng.exploreCount.ToString();
    }

    public void SetCityId(int id)
    {
        cityId = id;
        CityDiscoveryAwardVo vo = GlobalData.CityDiscoveryDataMng.GetAwardByCityId(id);
        List<int> list = vo != null ? vo.Awards : new List<int>();
        // Old icons are destroyed before the template check, so a null template still leaves an
        // empty list; a city with no award row gives no icons.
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

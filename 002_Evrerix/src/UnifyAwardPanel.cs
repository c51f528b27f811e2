using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists rewards in one row of award tiles; a tap on the mask closes it and lets the next queued pop-up show.
/// </summary>
public class UnifyAwardPanel : MonoBehaviour
{
    public const string ItemPath = "UI/UnifyAward/UnifyAwartItem";

    /// <summary>One reward: type (0 item, 1 card, 2 skill, 3 item tip, 4 equipment), id, count and an extra such as the card's quality.</summary>
    public class UnifyAwardVo
    {
        public int Type;
        public int Id;
        public string IconSpriteName;
        public string Count;
        public string Extra;

        public UnifyAwardVo(int type, string id, string count, string extra = "")
        {
            Type = type;
            IconSpriteName = id;
            int.TryParse(id, out Id);
            Count = count;
            Extra = extra;
        }
    }

    private readonly List<UnifyAwartItem> items = new List<UnifyAwartItem>();
    public List<UnifyAwardVo> Awards { get; private set; }

    public void Show(List<UnifyAwardVo> awards)
    {
        Awards = awards;
        gameObject.SetActive(true);
        Transform grid = transform.Find("Grid") ?? transform;
        for (int i = 0; i < awards.Count; i++)
        {
            if (i == items.Count)
                items.Add(ResourceLoader.Instantiate(ItemPath, grid).AddMissingComponent<UnifyAwartItem>());
            items[i].gameObject.SetActive(true);
            items[i].UpdateInfo(awards[i]);
        }
        for (int i = awards.Count; i < items.Count; i++)
            items[i].gameObject.SetActive(false);
        UIGrid layout = grid.GetComponent<UIGrid>();
        if (layout != null)
            layout.Reposition();
        Transform mask = transform.Find("Mask");
        if (mask != null)
            UIEventListener.Get(mask.gameObject).onClick = go =>
            {
                gameObject.SetActive(false);
                SingletonMono<UIPriorityManager>.Instance.busy = false;
            };
    }
}

using UnityEngine;

/// <summary>
/// A player the server introduces or found by name, in the friend window's lists: his level, name, power and VIP
/// level under the list's columns, and a button that asks him to be a friend.
/// </summary>
public class FriendIntroduceControl : BaseCustomItem
{
    private FriendItemData player;

    public override void OnSetItemData(int index, object obj)
    {
        base.OnSetItemData(index, obj);
        player = obj as FriendItemData;
        if (player == null)
            return;
        transform.Find("Label_level").GetComponent<UILabel>().text = player.Level.ToString();
        transform.Find("Label_name").GetComponent<UILabel>().text = player.PlayerName;
        transform.Find("Label_score").GetComponent<UILabel>().text = player.Potency.ToString();
        transform.Find("Label_vip").GetComponent<UILabel>().text = "VIP " + player.VipLevel;
        UIEventListener.Get(transform.Find("Button_Add").gameObject).onClick = OnAdd;
    }

    private void OnAdd(GameObject go)
    {
        if (player != null)
            FriendController.Instance.CG_FRIEND_ADD(player.PlayerId);
    }
}

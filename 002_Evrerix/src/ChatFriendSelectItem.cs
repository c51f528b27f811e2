/*
 * Shows a scrollable list of friends to choose from for private chat, reusing one row per player
 * id across calls. UpdataItem hides every cached row, then shows or clones a row for each friend
 * in the list. Clicking a row broadcasts that player's id and hides the picker.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Yd.View.Base;
using Yd.View.Service;
using Yd.Controller.Part;
using Yd.Controller.Core;
using Yd.Controller.Event;
using Yd.View.Component;
using Yd.Model.Source.Data;
using Yd.Model.Part;
using Yd.Model.Source;
using Yd.Pool;

public class ChatFriendSelectItem : MonoBehaviour
{
    private UIScrollView scrollView;
    private UITable rootTable;
    private GameObject itemGo;
    /// <summary>
    /// Rows keyed by player id. Rows for friends missing from a later list stay hidden rather than
    /// being destroyed.
    /// </summary>
    private Dictionary<long, ItemElem> mItems = new Dictionary<long, ItemElem>();

    void Awake()
    {
        scrollView = transform.FindChild("PanelSelectFriend").GetComponent<UIScrollView>();
        rootTable = transform.FindChild("PanelSelectFriend/table").GetComponent<UITable>();
        itemGo = transform.FindChild("PanelSelectFriend/table/Item").gameObject;
    }

    public void UpdataItem(List<FriendItemData> friends)
    {
        ItemElem activeItem = null;

        foreach (ItemElem item in mItems.Values)
        {
            // The label's parent is the cloned row, so this hides the whole row.
            item.labelName.transform.parent.gameObject.SetActive(false);
        }

        for (int i = 0; i < friends.Count; i++)
        {
            FriendItemData friend = friends[i];
            if (friend == null)
            {
                continue;
            }

            if (mItems.ContainsKey(friend.PlayerId))
            {
                activeItem = mItems[friend.PlayerId];
                activeItem.labelName.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                GameObject go = Instantiate(itemGo) as GameObject;
                go.transform.parent = rootTable.transform;
                go.transform.localScale = Vector3.one;
                // The row name carries the player id. OnClick parses it back from here rather than
                // reading ItemElem.roleId.
                go.name = friend.PlayerId.ToString();
                go.SetActive(true);

                activeItem = new ItemElem();
                activeItem.labelName = go.transform.FindChild("Label").GetComponent<UILabel>();
                mItems.Add(friend.PlayerId, activeItem);

                UIEventListener.Get(go).onClick = OnClick;
            }
            activeItem.labelName.text = friend.PlayerName;
            activeItem.roleId = friend.PlayerId;
        }

        // The table is marked for repositioning before the one-frame wait below.
        rootTable.repositionNow = true;
        StartCoroutine(MakeList2Bottom());
    }

    /// <summary>
    /// Waits one frame so the table has repositioned, then resets the scroll view's drag amount to
    /// 0,0.
    /// </summary>
    private IEnumerator MakeList2Bottom()
    {
        yield return 0;

        scrollView.SetDragAmount(0, 0, false);
    }

    private void OnClick(GameObject go)
    {
        // Broadcasts the id to the ADD_TO_PRIVATE listener, then hides the picker itself.
        long id = long.Parse(go.name);
        Messenger.Broadcast<long>(ChatEvent.ADD_TO_PRIVATE.ToString(), id);
        gameObject.SetActive(false);
    }
}

/// <summary>
/// Per-row handles: the name label and the id of the player it shows.
/// </summary>
public class ItemElem
{
    public UILabel labelName;
    public long roleId;
}

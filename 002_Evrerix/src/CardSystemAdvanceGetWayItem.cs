/*
 * List entry for one way of obtaining a material. Awake finds the icon and name children and wires
 * the click, UpdateInfo stores a level model id and blanks the icon and label, and a click
 * broadcasts that id.
 */
using UnityEngine;
using UnityEngine.UI;
using Civil.Data.Card;

public class CardSystemAdvanceGetWayItem : MonoBehaviour
{
    private int modelId;
    private bool isOpen;
    private UISprite iconSprite;
    private UILabel levelNameLabel;

    private void Awake()
    {
        this.iconSprite = this.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        this.levelNameLabel = this.transform.Find("Label_Name").GetComponent<UILabel>();
        UIEventListener.Get(this.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickGetWay);
    }

    public void UpdateInfo(int levelModelId)
    {
        this.modelId = levelModelId;
        this.isOpen = true;
        this.iconSprite.spriteName = string.Empty;
        this.levelNameLabel.text = string.Empty;
    }

    private void OnClickGetWay(GameObject go)
    {
        // Receivers get the id from the last UpdateInfo call, or 0 if it was never called.
        Messenger.Broadcast<int>( CardSystemEvent.CardSystem_Advance_Get_Way.ToString(), this.modelId);
    }
}

/*
 * Renders one strategos entry in a selectable list and keeps a single selection across all entries
 * through the static SelectedItem and SelectedIndex. Clicking the background or icon of an entry
 * with data shrinks and deselects the previous selection, scales this one to full size, and
 * broadcasts CONQUEST_STR_ITEM_SELECT with the item's StrategosItemVO. Rows can be rebound to new
 * data through OnSetItemData; the stored index restores the selection marker on whichever row
 * receives that index.
 */
using Civil.Data.Strategos;
using UnityEngine;

public class ConquestStrategosItemControl : BaseCustomItem
{
    private UISprite icon;
    private UISprite iconBg;
    private UISprite selected;
    private UISprite backGround;
    private UISprite backGround1;

    /// <summary>
    /// Shared by all instances; -1 means nothing is selected. It survives rebinding, unlike
    /// SelectedItem, which points at a component.
    /// </summary>
    public static int SelectedIndex = -1;
  
    private UILabel nameLabel;
    private UILabel labelFight;
    private GameObject progressBar;
    private UISlider strategosProgress;

    private StrategosItemVO strategosvo;

    public StrategosItemVO Strategosvo
    {
        get { return strategosvo; }
    }

    public static ConquestStrategosItemControl SelectedItem;

    /// <summary>
    /// Deselected rows tween to 90% scale; the selected row tweens back to full size.
    /// </summary>
    private Vector3 donwVector3 = Vector3.one*0.9f;

    /// <summary>
    /// The dim tint, halfway between white and grey.
    /// </summary>
    private Color colorVector4 = Color.Lerp(Color.white, Color.grey, 0.5f);

    protected override void Awake()
    {
        base.Awake();
     
        icon = transform.FindChild("Sprite/IconSprite").GetComponent<UISprite>();

        iconBg = transform.FindChild("Sprite").GetComponent<UISprite>();
        
        selected = transform.FindChild("SelectedSprite").GetComponent<UISprite>();

        nameLabel = transform.FindChild("NameLabel").GetComponent<UILabel>();

        labelFight = transform.FindChild("Label_Fight").GetComponent<UILabel>();

        progressBar = transform.FindChild("Progress Bar").gameObject;

        progressBar.SetActive(false);

        backGround = transform.FindChild("Background1").GetComponent<UISprite>();

        backGround1 = transform.FindChild("Background1/Background1").GetComponent<UISprite>();

        strategosProgress = transform.FindChild("Progress Bar").GetComponent<UISlider>();

        // No data is bound yet here, so this only hides the selection marker; the tint is left
        // alone.
        UnSelected();

        strategosProgress.gameObject.SetActive(false);

        UIEventListener.Get(backGround.gameObject).onClick += OnSelected;

        UIEventListener.Get(iconBg.gameObject).onClick += OnSelected;
    }

    public void OnSelected(GameObject go)
    {
        // Rows without data ignore clicks.
        if (strategosvo != null)
        {
            if (SelectedItem != null)
            {
                // The previous selection is shrunk and dimmed before this row takes over, so at
                // most one marker shows. Clicking the already selected row runs both steps on
                // itself before re-selecting it.
                TweenScale.Begin(SelectedItem.gameObject, 0.2f, donwVector3);
                SelectedItem.UnSelected();
            }


            SelectedItem = this;
            SelectedIndex = itemIndex;

            TweenScale.Begin(gameObject, 0.2f, Vector3.one);
            selected.gameObject.SetActive(true);

            Messenger.Broadcast((ConquestEvent.CONQUEST_STR_ITEM_SELECT).ToString(),strategosvo);
        }
    }


    public void UnSelected()
    {
        if (selected == null)
        {
            return;
        }

        UpdateSelecteItem(false);

        selected.gameObject.SetActive(false);
    }

    /// <summary>
    /// Tints are changed only for items whose HasNow is true; other items keep whatever colors they
    /// have. true gives white and false gives the half-grey tint.
    /// </summary>
    private void UpdateSelecteItem(bool isSelected)
    {
        if (strategosvo == null)
        {
            return;
        }
        if (!strategosvo.HasNow)
        {
            return;
        }

        icon.color = isSelected ? Color.white : colorVector4;

        nameLabel.color = isSelected ? Color.white : colorVector4;

        backGround.color = isSelected ? Color.white : colorVector4;

        backGround1.color = isSelected ? Color.white : colorVector4;

        iconBg.color = isSelected ? Color.white : colorVector4;


    }

    public override void OnSetItemData(int index, object obj)
    {
        base.OnSetItemData(index, obj);
        strategosvo = obj as StrategosItemVO;
        if (strategosvo == null)
        {
            return;
        }

        // Restores the marker when this row receives the stored selected index, for example after
        // the list is refreshed; other rows are deselected so recycled rows drop stale markers.
        if (SelectedIndex == index)
        {
            SelectedItem = this;
            selected.gameObject.SetActive(true);
        }
        else
        {
            UnSelected();
        }

        nameLabel.text = strategosvo.BaseData.Name;
        // The icon sprite is named by the strategos base id.
        icon.spriteName = strategosvo.BaseData.Id.ToString();
        labelFight.text = "" + strategosvo.Sword;
    }
}

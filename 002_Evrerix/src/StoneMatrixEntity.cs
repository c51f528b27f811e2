/*
 * Each call records the slot's contents in public fields and redraws it through ShowStone. Matrix
 * calls set State, while merge calls set Has. ShowStone takes the level and rune type from
 * StoneDataMng and the icon from the item table. Awake must run first, since it finds the icon and
 * lock sprites.
 */
using UnityEngine;

/// <summary>
/// A stone shown in the matrix or the merge slots. In the matrix its State is 0 while locked, 1 when
/// open and empty, 2 when a stone sits in it; in the merge slots Has says whether a stone is there.
/// </summary>
public class StoneMatrixEntity : MonoBehaviour
{
    public const int Locked = 0;
    public const int Open = 1;
    public const int Filled = 2;
    public int State;
    public int StoneType;
    public int ItemModelId;
    public int Level;
    public bool Has;
    private UISprite icon;
    private GameObject lockSprite;

    void Awake()
    {
        Transform t = transform.Find("Sprite_Icon");
        // Without a "Sprite_Icon" child the object's own UISprite is the icon; with neither,
        // ShowStone draws no icon.
        icon = t != null ? t.GetComponent<UISprite>() : GetComponent<UISprite>();
        Transform l = transform.Find("Sprite_Lock");
        lockSprite = l != null ? l.gameObject : null;
    }

    public void SetMount(Transform mount)
    {
        transform.parent = mount;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }

    public void Lock(int stoneType)
    {
        StoneType = stoneType;
        State = Locked;
        // Model 0 yields no row, so the type passed here stays in StoneType.
        ShowStone(0, true);
    }

    public void UnLock()
    {
        State = Open;
        ShowStone(0, false);
    }

    public void ZhenfaGetIn(int modelId)
    {
        State = Filled;
        ShowStone(modelId, false);
    }

    public void ZhenfaGetOut()
    {
        UnLock();
    }

    public void HechengGetIn(int modelId)
    {
        Has = true;
        ShowStone(modelId, false);
        // Only putting a stone in activates the object; HeChengGetOut leaves it active with its
        // icon hidden.
        gameObject.SetActive(true);
    }

    public void HeChengGetOut()
    {
        Has = false;
        ShowStone(0, false);
    }

    private void ShowStone(int modelId, bool locked)
    {
        ItemModelId = modelId;
        Law_stone_attrData data = modelId == 0 ? null : GlobalData.StoneDataMng.GetData(modelId);
        Level = data != null ? data.level : 0;
        if (data != null)
            StoneType = data.runeType;
        if (lockSprite != null)
            lockSprite.SetActive(locked);
        if (icon == null)
            return;
        ItemData item = modelId == 0 ? null : DATA.GetItemInFileById("item", modelId) as ItemData;
        // The icon hides wherever no item row exists, including model 0.
        icon.enabled = item != null;
        if (item != null)
            icon.spriteName = item.icon.ToString();
    }
}

/*
 * Fills a treasure tips dialog with a treasure's name, unlock hint, a type-dependent picture and a
 * generated output item. SetTreasureId is the entry point: it sets the picture from the type, then
 * loads the treasure record from TreasureDataManager. Each call replaces the previously created
 * output item object.
 */
using UnityEngine;
using Config;

public class ConquestTreasureTipsPanel : JallavanDialogBase
{
    GameObject itemObj;
    GameObject itemParent;
    UILabel getCondition;
    UILabel treasureName;
    UITexture treasureIcon;

    protected override void Initialize()
    {
        base.Initialize();
        allowMaskClick = true;
        // Find results are cast through object, so a wrong type yields null here.
        itemParent = (object)Find("itemParentObj") as GameObject;
        getCondition = (object)Find("lblGetCondition") as UILabel;
        treasureName = (object)Find("lblName") as UILabel;
        treasureIcon = (object)Find("treasureIcon") as UITexture;
    }

    public void SetTreasureId(int type,int treasureId)
    {
        // An id of 0 leaves the dialog's previous picture and contents untouched.
        if (treasureId == 0)
        {
            return;
        }
        UpdateTreasureState(type);
        UpdateOutPutData(treasureId);
    }

    void UpdateOutPutData(int id)
    {
        TreasureItemVo vo = GlobalData.TreasureDataManager.GetTreasureById(id);
        // A missing record keeps the previous name, hint and output item.
        if (vo == null)
        {
            return;
        }
        treasureName.text = vo.treasureName;
        getCondition.text = vo.treasureOpenTips;
        // Destroying the old output item keeps repeated calls from piling up children under
        // itemParent.
        if (itemObj != null)
        {
            GameObjectUtility.DestoryGameObject(itemObj,true);
        }
        itemObj = BoxItemManager.Instance.CreatGameObjOutputId(vo.treasureOutPutId.ToString(), true, false, 120, 120, 4);
        // The new item is centred under itemParent and shown at 0.8 scale.
        itemObj.transform.parent = itemParent.transform;
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one * 0.8f;
    }

    void UpdateTreasureState(int treasureType)
    {
        // Types 0 to 3 each select one texture; any other value keeps the current texture.
        switch (treasureType)
        {
            case 0:
                TextureProxy.SetProxyTexture(treasureIcon, "Texture/v7smalltex/Picture-chanchu-a");
                break;
            case 1:
                TextureProxy.SetProxyTexture(treasureIcon, "Texture/v7smalltex/Picture-chanchu-c");
                break;
            case 2:
                TextureProxy.SetProxyTexture(treasureIcon, "Texture/v7smalltex/Picture-chanchu-b");
                break;
            case 3:
                TextureProxy.SetProxyTexture(treasureIcon, "Texture/v7smalltex/Picture-chanchu-d");
                break;
            default:
                break;
        }
    }
}

/*
 * Slot showing one upgrade material as owned/required. UpdateInfo reads the owned count from the
 * item data and the cost from the material record. Only a slot that falls short becomes clickable,
 * and a click broadcasts its material record so the details popup can open.
 */
using UnityEngine;
using UnityEngine.UI;
using Civil.Data.Card;

public class CardSystemAdvanceMaterialItem : MonoBehaviour
{
    private int ownCount;
    private int costCount;
    private UISprite iconSprite;
    private UISprite addSprite;
    private UILabel contentLabel;
    private BoxCollider boxCollider;
    private CardUpGradeMaterialVO.MaterialVO materialVo;

    private void Awake()
    {
        this.iconSprite = this.transform.Find("Sprite_Icon").GetComponent<UISprite>();
        this.addSprite = this.transform.Find("Sprite_Add").GetComponent<UISprite>();
        this.contentLabel = this.transform.Find("Label_Content").GetComponent<UILabel>();
        boxCollider = GetComponent<BoxCollider>();
        UIEventListener.Get(this.gameObject).onClick += new UIEventListener.VoidDelegate(this.OpenMaterialInfo);
    }

    public void UpdateInfo(CardUpGradeMaterialVO.MaterialVO Vo)
    {
        this.materialVo = Vo;
        this.iconSprite.spriteName = this.materialVo.ItemModuleId;
        int ownCount = GlobalData.ItemDataMng.GetItemNumByModelId(int.Parse(Vo.ItemModuleId));
        this.ownCount = ownCount;
        int costCount = this.materialVo.ConsumeNum;
        this.costCount = costCount;
        // When short of the cost, e.g. 3 owned of 5 needed, the add marker shows and the collider
        // is enabled so clicks reach OpenMaterialInfo. At or above the cost, both are off.
        if (this.ownCount < costCount)
        {
            this.addSprite.gameObject.SetActive(true);
            this.boxCollider.enabled = true;
        }
        else
        {
            this.addSprite.gameObject.SetActive(false);
            this.boxCollider.enabled = false;
        }
        this.contentLabel.text = this.ownCount + "/" + this.costCount;
    }

    /// <summary>
    /// Sends the record from the last UpdateInfo call; it is null if UpdateInfo has not run.
    /// </summary>
    private void OpenMaterialInfo(GameObject go)
    {
        Messenger.Broadcast<CardUpGradeMaterialVO.MaterialVO>(CardSystemEvent.CardSystem_UpGrade_Material.ToString(), this.materialVo);
    }
}

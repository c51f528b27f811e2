/*
 * Fills one catalogue row: it adds a common item frame, looks up the stone in the stone table, and
 * sets its name, quality frame, rune icons and description text. CustomGrid calls OnSetItemData
 * with each row's value object, which builds the row's children once and then refreshes the
 * display. Clicking the row opens the source window for that stone's model id.
 */
using System;
using Civil.CommonItem;
using Civil.CommonItem.Data;
using Object = UnityEngine.Object;
using UnityEngine;

public class StoneMatrixTujianItem : BaseCustomItem
{

	private bool init;
    protected UISprite BtnSprite_kuang;
    protected UISprite BtnSprite_icon;
    protected UISprite BtnSprite_iconfuhao;
    protected UISprite BtnSprite_iconfuhaoBg;

    protected UILabel Label_mingcheng;
    protected UILabel Label_miaoshu;
    GameObject CommonItem;

	private StoneMatrixItemVo vo;

	/// <summary>
	/// Builds the child widgets only on the first call, so rows reused by the grid don't add a
	/// second common item.
	/// </summary>
	protected void Init()
	{
		if (init) {
			return;
		}
		init = true;
        // The common item frame is placed 157 units left of the row's origin; the sprites below
        // are found inside it.
        this.CommonItem = Civil.CommonItem.CivilCommonItem.AddCommonItem(gameObject, new Vector2(-157, 0));
        this.BtnSprite_kuang = ((Transform)this.CommonItem.transform.Find("Sprite_Quality")).GetComponent<UISprite>();
		this.BtnSprite_icon = ((Transform)this.CommonItem.transform.Find("Sprite_Icon")).GetComponent<UISprite>();
		this.BtnSprite_iconfuhao = ((Transform)this.CommonItem.transform.Find("Sprite_Icon/Sprite_FuwenIcon")).GetComponent<UISprite>();
		this.BtnSprite_iconfuhaoBg = ((Transform)this.CommonItem.transform.Find("Sprite_Icon/Sprite_FuwenIcon/Sprite_FuwenIconBg")).GetComponent<UISprite>();
		this.Label_mingcheng = ((Transform)base.transform.Find("sprite_bj3/Label_mingcheng ")).GetComponent<UILabel>();
		this.Label_miaoshu = ((Transform)base.transform.Find("Label_miaoshu")).GetComponent<UILabel>();

        // Depths put the rune symbol (6) above the icon and its background (both 5).
        BtnSprite_icon.depth = 5;
		BtnSprite_iconfuhao.depth = 6;
		BtnSprite_iconfuhaoBg.depth = 5;
		SpriteProxy.SetSpriteProxy(BtnSprite_icon, 4);
		BtnSprite_iconfuhao.gameObject.SetActive (true);
        
        UIEventListener.Get(this.gameObject).onClick = OpenChnachu;
		UIEventListener.Get(this.BtnSprite_icon.gameObject).onClick = OnBtnSprite_iconClick;
		UIEventListener.Get(this.BtnSprite_iconfuhao.gameObject).onClick = OnBtnSprite_iconfuhaoClick;
	}
    /// <summary>
    /// Opens the source window with StoneMatrixPanel as its parent; this uses the stone's model id
    /// stored by the last OnSetItemData call.
    /// </summary>
    private void OpenChnachu(GameObject obj)
    {
        StoneMatrixPanel win = WindowStack.Instance.GetWindow(WindowResId.StoneMatrixPanel) as StoneMatrixPanel;
        OutputGotoPanel window = WindowStack.Instance.OpenWindow(WindowResId.OutputGotoPanel, win) as OutputGotoPanel;
        window.SetFuWenItemId(vo.modelid);
    }
	private void OnBtnSprite_iconClick(GameObject obj)
	{
	}
	private void OnBtnSprite_iconfuhaoClick(GameObject obj)
	{
	}

	/// <summary>
	/// The grid passes each row's entry as object; it is expected to be a StoneMatrixItemVo.
	/// </summary>
	public override void OnSetItemData(int index, object obj)
	{
		base.OnSetItemData(index, obj);
		vo = obj as StoneMatrixItemVo;
		SetItemId(vo);
	}

	public void SetItemId(StoneMatrixItemVo itemvo)
	{
		Init ();
		Law_stone_attrData stoneattr = GlobalData.StoneDataMng.GetData (itemvo.modelid);
		Label_mingcheng.text = itemvo.name;

		// Picks the frame sprite from the row's quality (cast to byte) together with item type 13.
		string qualitySpriteName = Util.Instance.GetArmFrameSpriteNameByQualityType ((byte)itemvo.quality, 13);
		BtnSprite_kuang.spriteName = qualitySpriteName;
		string type = string.Empty;
		// BgSprite returns the icon background and, through type, a key that RemarkSprite uses
		// below with the attribute type.
		string bgsprite = StoneMatrixBagItem.BgSprite(stoneattr.level,stoneattr.runeType,out type);
		BtnSprite_icon.spriteName = bgsprite;
		// The attributes field is read as at least three '_'-separated parts in the order type,
		// number, cost. For example "X_10_2" gives typea "X", number "10" and cost "2". Fewer
		// parts make the index reads throw.
		string[] datas = stoneattr.attributes.Split('_');
		string typea = datas[0];
		string number = datas[1];
		string cost = datas[2];

		BtnSprite_iconfuhao.transform.localPosition = new Vector3 (0, 0);
		BtnSprite_iconfuhao.spriteName = StoneMatrixBagItem.RemarkSprite(type,typea);
		string desc = StoneMatrixBagItem.GetDesc(typea,cost,number,stoneattr.name);
		Label_miaoshu.text = desc;

	}
}

public class StoneMatrixDescription
{
	public string Name;
	public float value = 0;
	public bool isPercent = false;
}

/*
 * Shows the player's bag as a grid of item slots beside a detail pane for the selected item,
 * filtered by tab, and opens a separate dialog to use or sell that item. Initialize looks up
 * widgets by name, loads and ref-counts the slot prefab, wires button clicks and subscribes to bag
 * events, which Dispose later removes. Each refresh rebuilds ItemDataList as ITEMGRIDNUM slots,
 * fills it from GlobalData.ItemDataMng for the current filter and hands it to itemsListGrid. The
 * fields type and mSelectItemIndex are shared by all handlers: type picks the item category (-1
 * for all), and mSelectItemIndex marks the grid slot that the detail pane and the use or sell
 * dialog act on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Civil.Data;
using UnityEngine;

public class BagPanel : DomamolDialogBase
{
    /// <summary>
    /// Slot count for the grid; UpdateItemList and SellUpdateItem pad ItemDataList with nulls to
    /// this length so empty cells still render.
    /// </summary>
    private const int ITEMGRIDNUM = 300;

	/// <summary>
	/// Grid backing list indexed by slot position, holding ItemVo entries at their index in the
	/// manager's list; a null entry is an empty cell.
	/// </summary>
	private List<object>	ItemDataList			= new List<object>();
    private UISprite spriteBg;
    private UISprite spritePrice;
    private UISprite spriteIcon;
    private UISprite spriteFuwenIcon;
	private UISprite spriteIconBg;
	private UISprite spriteUse;
	private UISprite spriteNameBg;
	private UISprite spriteLine;
    private UISprite spriteIconBg2;

    private UIToggle uiToggle;
    private UIButton sellBtn;
    private UIButton useBtn;
	private GameObject tabBtn1;
	private GameObject tabBtn2;
    private GameObject tabBtn4;
    private GameObject tabBtn5;
	private GameObject leftBg;
	private GameObject backBtn;
	private GameObject equipGo;
	private GameObject backgroupGo;
	private GameObject spriteLeft;
	private GameObject itemGoTo;
	private GameObject tipGo1;
	private GameObject tipGo2;
    private GameObject tipGo3;
	private GameObject itemGo;
    
	private UILabel labelEquip;
	private UILabel labelName;
	private UILabel labelPrice;
	private UILabel labelDesc;
	private UILabel LabelPower;
	private UILabel noItemTip;
    private UILabel labelItemPrice;
	
	/// <summary>
	/// Grid built from ItemDataList; GetItem(index) returns the slot whose data feeds the detail
	/// pane.
	/// </summary>
	public	CustomGrid					itemsListGrid;

	/// <summary>
	/// Selected grid slot, or -1 for none. UpdateItemList and SellUpdateItem auto-select slot 0
	/// only while this is -1, and the sell and use callbacks read it to choose the next selection.
	/// </summary>
	int	mSelectItemIndex = -1;
	
	/// <summary>
	/// Category filter passed to GetItems and compared with ItemVo.type; -1 means all. The tab
	/// handler sets it, and OnEnable and BackBtnClick reset it to -1.
	/// </summary>
	int type;
	/// <summary>
	/// Slot prefab asset; Initialize adds a reference and Dispose releases it, so it stays loaded
	/// for the panel's lifetime.
	/// </summary>
	Asset itemAsset;
	/// <summary>
	/// Indexed by ItemVo.money_type, so only the values 0 and 1 have a price icon here.
	/// </summary>
	static string[] moneyType2SprName = new string[] {"icon-gold coin", "icon-diamond"};

    
    /// <summary>
    /// Widgets are found by child name, so renaming one in the prefab leaves its field null and
    /// later calls on it throw. Labels get their localized text once here, not on every enable.
    /// </summary>
    protected override void Initialize()
    {
        this.spriteBg = this.Find("spriteBg") as UISprite;
        this.spritePrice = this.Find("spritePrice") as UISprite;
        this.spriteIcon = this.Find("spriteItemIcon") as UISprite;
        this.spriteFuwenIcon = this.Find("spriteFuWenIcon") as UISprite;
        this.spriteIconBg = this.Find("spriteItemQuality") as UISprite;
        this.spriteUse = this.Find("sellBg") as UISprite;
        this.spriteNameBg = this.Find("spriteNameBg") as UISprite;
        this.spriteLine = this.Find("spriteLine") as UISprite;
        this.spriteIconBg2 = this.Find("spriteRedBg") as UISprite;
        this.useBtn = this.Find("btnUse") as UIButton;
        this.sellBtn = this.Find("btnSell") as UIButton;

        this.tabBtn1 = this.Find("tabBtn1") as GameObject;
        this.tabBtn2 = this.Find("tabBtn2") as GameObject;
        this.tabBtn4 = this.Find("tabBtn4") as GameObject;
        this.tabBtn5 = this.Find("tabBtn5") as GameObject;
        this.leftBg = this.Find("spriteHuaBg") as GameObject;
        this.backBtn = this.Find("btnBack") as GameObject;
        this.equipGo = this.Find("equipGo") as GameObject;
        this.backgroupGo = this.Find("spriteIconBackBg") as GameObject;
        this.spriteLeft = this.Find("spriteLeft") as GameObject;
        this.tipGo1 = this.Find("goTip2") as GameObject;
        this.tipGo2 = this.Find("goTip4") as GameObject;
        this.tipGo3 = this.Find("goTip5") as GameObject;

        this.labelEquip = this.Find("lblEquip") as UILabel;
        this.labelName = this.Find("lblIconName") as UILabel;
        this.labelPrice = this.Find("lblPrice") as UILabel;
        this.labelDesc = this.Find("lblDesc") as UILabel;
        this.LabelPower = this.Find("lblPower") as UILabel;
        this.noItemTip = this.Find("lblNoTip") as UILabel;
        this.labelItemPrice = this.Find("lblPriceTip") as UILabel;

        this.uiToggle = this.Find("toggleTab") as UIToggle;

        this.itemsListGrid = this.Find("gridTable") as CustomGrid;

        (this.Find("lblTitle") as UILabel).text = LS.Str("bag_title");
        (this.Find("lblTab1") as UILabel).text = LS.Str("bag_type_all");
        (this.Find("lblTab2") as UILabel).text = LS.Str("bag_type_consume");
        (this.Find("lblBtn4") as UILabel).text = LS.Str("bag_type_material");
        (this.Find("lblBtn5") as UILabel).text = LS.Str("bag_type_equip");
        (this.Find("lblUse") as UILabel).text = LS.Str("bag_item_use");
        (this.Find("lblSell") as UILabel).text = LS.Str("bag_item_sell");

        this.noItemTip.text = LS.Str("bag_item_null_hint");
        this.labelItemPrice.text = LS.Str("bag_item_price");

        // Loaded synchronously because itemGoTo must exist before OnEnable runs the first grid
        // refresh.
        this.itemAsset = AssetLoader.Instance.SyncLoad("UI/Bag/Item");
		this.itemAsset.AddRef();
        this.itemGoTo = this.itemAsset.mainObject as GameObject;

		// Tab badges and the special icon overlays start hidden; SetTipState and RefreshItemInfo
		// turn them on when the data calls for it.
		this.tipGo1.SetActive(false);
		this.tipGo2.SetActive(false);
        this.tipGo3.SetActive(false);
		this.backgroupGo.gameObject.SetActive(false);
        this.spriteFuwenIcon.gameObject.SetActive(false);

        // All four tabs share one handler, which tells them apart by GameObject name.
        UIEventListener.Get(tabBtn1).onClick += TabBtnClick;
        UIEventListener.Get(tabBtn2).onClick += TabBtnClick;
        UIEventListener.Get(tabBtn4).onClick += TabBtnClick;
        UIEventListener.Get(tabBtn5).onClick += TabBtnClick;
        UIEventListener.Get(useBtn.gameObject).onClick += UseBtnClick;
        UIEventListener.Get(sellBtn.gameObject).onClick += SellBtnClick;
        UIEventListener.Get(backBtn).onClick += BackBtnClick;

        // Bag events drive the refreshes: AddItem rebuilds the grid, UpdateItem refills it in
        // place, UpdateGetItem slots in one item, and UpdateItemNum only redraws the grid.
        Messenger.AddListener(BagEvent.SellItemSuccess.ToString(), SellCallBack);
        Messenger.AddListener(BagEvent.UseItemSuccess.ToString(), UseCallBack);
        Messenger.AddListener(BagEvent.AddItem.ToString(), UpdateItemList);
        Messenger.AddListener<ItemVo>(BagEvent.UpdateGetItem.ToString(), AddNewItem);
        Messenger.AddListener(BagEvent.UpdateItem.ToString(), SellUpdateItem);
        Messenger.AddListener<int>(BagEvent.UpdateItemNum.ToString(), UpdateItemNum);

    }

   

    /// <summary>
    /// Removes each listener that Initialize added, so a disposed panel gets no more bag events,
    /// then releases the prefab reference once and nulls it so it is not released twice.
    /// </summary>
    protected override void Dispose()
    {
        base.Dispose();
        Messenger.RemoveListener(BagEvent.AddItem.ToString(), UpdateItemList);
        Messenger.RemoveListener<ItemVo>(BagEvent.UpdateGetItem.ToString(), AddNewItem);
        Messenger.RemoveListener(BagEvent.UpdateItem.ToString(), SellUpdateItem);
        Messenger.RemoveListener<int>(BagEvent.UpdateItemNum.ToString(), UpdateItemNum);
        Messenger.RemoveListener(BagEvent.SellItemSuccess.ToString(), SellCallBack);
        Messenger.RemoveListener(BagEvent.UseItemSuccess.ToString(), UseCallBack);
        if (itemAsset != null)
        {
            itemAsset.ReleaseRef();
            itemAsset = null;
        }
    }

    /// <summary>
    /// Each time the panel is shown, it resets to the all-items filter, checks the first tab's
    /// toggle and rebuilds the grid.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        type = -1;
        uiToggle.value = true;
        UpdateItemList();
    }

    /// <summary>
    /// Waits one frame and then rebuilds the list.
    /// </summary>
    IEnumerator SetItemList()
    {
        yield return null;
        UpdateItemList();
    }

	/// <summary>
	/// Resets the filter so the panel does not keep an old category when it is opened again, then
	/// closes.
	/// </summary>
	void BackBtnClick (GameObject obj)
	{
        type = -1;
		Close();
	}

    /// <summary>
    /// Maps the tab's GameObject name to an item type: tabBtn1 -&gt; -1 (all), tabBtn2 -&gt; 0,
    /// tabBtn3 -&gt; 5, tabBtn4 -&gt; 1, tabBtn5 -&gt; 6. Any other name leaves type unchanged.
    /// </summary>
    void TabBtnClick(GameObject go)
    {
        switch(go.name)
        {
            case "tabBtn1":
                type = -1;
                break;
            case "tabBtn2":
                type = 0;
                break;
                case "tabBtn3":
                type = 5;
                break;
                case "tabBtn4":
                type = 1;
                break;
                case "tabBtn5":
                type = 6;
                break;
        }
        // Clearing the selection makes UpdateItemList select slot 0 of the newly filtered list.
        mSelectItemIndex = -1;
        UpdateItemList();
    }

    void UseBtnClick(GameObject go)
    {
        ItemUse(OperationType.Use);
    }
    /// <summary>
    /// The function-open check runs here before the dialog opens, and ClickSellHandler runs it
    /// again before the request is sent.
    /// </summary>
    void SellBtnClick(GameObject go)
    {
        //鉴宝功能未开启
        if (!GlobalData.FunctionOpenVO.GetState(EFunctions.JianBao))
        {
            AudioManager.Play(AudioEnum.Audio_Tips_Window);
            ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(EFunctions.JianBao));
            return;
        }
        ItemUse(OperationType.Sell);
    }
    /// <summary>
    ///  物品使用
    /// <param name="operationType">operationType 物品类型 使用／出售 </param>
    /// </summary>
    void ItemUse(OperationType operationType)
    {
        // Takes the ItemVo from the currently selected slot and opens BagSellPanel on the window
        // stack with this panel as its parent. If no window comes back, nothing is shown.
        // Otherwise the dialog handles the quantity and sends the request.
        var curItem = itemsListGrid.GetItem(mSelectItemIndex);
        ItemVo itemVo = curItem.data as ItemVo;
        var newWindow = (BagSellPanel)WindowStack.Instance.OpenWindow(WindowResId.BagSellPanel, this);
        if (newWindow == null)
        {
            return;
        }
        newWindow.UpdateView(itemVo, operationType);        
    }

	/// <summary>
	/// Called by a BagItem slot when it is tapped. itemGo is stored first because SelectItemByIndex
	/// runs its scale tween on it. isToggle is false, so the slot's toggle is not set from here.
	/// </summary>
	public void OnItemBtnClick (BagItem bagItem)
	{
        if (bagItem == null)
		{
			return;
		}
		itemGo = bagItem.gameObject;
		SelectItemByIndex(bagItem.itemIndex, false, true);
	}

	/// <summary>
	/// Runs after a sale is confirmed. If the grid has a slot after the selected one, the same
	/// index is selected again, so the pane shows whatever item now sits there; otherwise the
	/// selection falls back to slot 0. Example: with index 4 selected and a slot at 5, index 4 is
	/// reselected; with the last slot selected, slot 0 is chosen.
	/// </summary>
	void SellCallBack ()
	{
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
		ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BagModule_5"));
		var	newItem	= itemsListGrid.GetItem(mSelectItemIndex + 1);
		if (newItem != null)
		{
			SelectItemByIndex(mSelectItemIndex, true);
		}
		else
		{
			SelectItemByIndex(0, true);
		}
	}

	/// <summary>
	/// Uses the same reselection rule as SellCallBack, after an item is used successfully.
	/// </summary>
	void UseCallBack ()
	{
        AudioManager.Play(AudioEnum.Audio_Tips_Window);
        ApplicationGlobal.tooltip.TooltipErrorMessage(LS.Str("file_cs_BagModule_6"));
        var newItem = itemsListGrid.GetItem(mSelectItemIndex + 1);
        if (newItem != null)
        {
            SelectItemByIndex(mSelectItemIndex, true);
        }
        else
        {
            SelectItemByIndex(0, true);
        }
    }

	/// <summary>
	/// Checks the slot's UIToggle if asked, fills the detail pane from the slot's ItemVo (null data
	/// clears the pane) and records the index. If the grid has no slot at index, nothing changes
	/// and mSelectItemIndex keeps its old value.
	/// </summary>
	void SelectItemByIndex (int index, bool isToggle = false, bool isTween = false)
	{
		var item = itemsListGrid.GetItem(index);
		if (item == null)
		{
			return;
		}
		if (isToggle)
		{
			var toggle = item.GetComponent<UIToggle>();
			if (toggle != null)
			{
				toggle.value = true;
			}
		}
		
		var itemData	= item.data as ItemVo;
		RefreshItemInfo (itemData);
		mSelectItemIndex = index;

        // Scales itemGo from 1.3x down to normal size over 0.4 s. itemGo is the slot last tapped
        // in OnItemBtnClick.
        if (isTween)
        {
            var tween = NGUITools.AddMissingComponent<TweenScale>(itemGo);
            tween.from = new Vector3(1.3f, 1.3f, 1.3f);
            tween.to = new Vector3(1f, 1f, 1f);
            tween.duration = 0.4f;
            tween.ResetToBeginning();
            tween.PlayForward();
        }
	}
	
	/// <summary>
	/// Fills the detail pane from one item, or hides the pane and shows the empty-bag hint when
	/// item is null. labelEquip is cleared first so the previous item's text never lingers.
	/// </summary>
	void RefreshItemInfo (ItemVo item)
	{
		labelEquip.text = string.Empty; 	
		if (item == null)
		{
			SetActivity(false);
		}
		else
		{
			SetActivity(true);
            // Wraps the name in an NGUI color tag chosen by quality; [-] closes the tag.
            string color = "[" + Assets.Scripts.utils.GameColorUtils.GetColorByQuality((byte)item.quality) + "]";
            this.labelName.text = color + item.name + "[-]";
			this.labelPrice.text = item.sell_price.ToString();
			this.labelDesc.text = item.info;
			this.useBtn.gameObject.SetActive (item.use);
			this.sellBtn.gameObject.SetActive (item.sell);


            // money_type indexes moneyType2SprName, so it must be 0 or 1.
            spritePrice.spriteName = moneyType2SprName[item.money_type];
			spritePrice.MakePixelPerfect();

			spriteIconBg.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)item.quality, item.type);
            
			// Types 5, 8, 11 and 12 show the plain icon with backgroupGo visible, type 13 builds
			// its icon from stone data, and every other type shows the plain icon alone.
			if (item.type == 5 || item.type == 8 ||item.type == 11||item.type == 12)
			{
				this.spriteIcon.spriteName = item.icon.ToString();
				this.backgroupGo.gameObject.SetActive(true);
                this.spriteFuwenIcon.gameObject.SetActive(false);
                this.spriteIconBg2.gameObject.SetActive(false);
                
			}
            else if (item.type == 13)
            {
                // For type 13 the icon and overlay sprites come from the stone data for
                // itemModelId. attributes is split on '_' and only its first part picks the
                // overlay, but all three indexes are read, so it needs at least three parts or the
                // read throws.
                Law_stone_attrData ldata = GlobalData.StoneDataMng.GetData(item.itemModelId);
                string typeColor = "";
                this.spriteIcon.spriteName = StoneMatrixBagItem.BgSprite(ldata.level, ldata.runeType,out typeColor);

                string[] valueArry = ldata.attributes.Split('_');
                string key = valueArry[0];
                string op = valueArry[1];
                string value = valueArry[2];
               
                this.spriteFuwenIcon.spriteName = StoneMatrixBagItem.RemarkSprite(typeColor, key);
                this.backgroupGo.gameObject.SetActive(false);
                this.spriteFuwenIcon.gameObject.SetActive(true);
                this.spriteIconBg2.gameObject.SetActive(true);
            }
			else
			{
                    this.spriteIcon.spriteName = item.icon.ToString();
                    this.backgroupGo.gameObject.SetActive(false);
                    this.spriteFuwenIcon.gameObject.SetActive(false);
                    this.spriteIconBg2.gameObject.SetActive(false);
			}
		
			// '@' in equipDesc marks line breaks.
			this.labelEquip.text = item.equipDesc .Replace("@", "\n");
            // Type 6 hides the power label, type 7 shows the level requirement in it, and every
            // other type hides equipGo.
            if (item.type == 6)
			{
				this.LabelPower.gameObject.SetActive(false);
            }
            else if (item.type == 7)
            {
                LabelPower.text = LS.Str("file_cs_BagModule_7") + item.use_limit_level;
                LabelPower.gameObject.SetActive(true);
            }
			else
			{
				equipGo.SetActive (false);
			}

            // Use is blocked when a positive level requirement is above the player's level: the
            // collider is turned off so clicks do not register, and the background goes black.
            // Example: use_limit_level 30 with player level 25 blocks use; 0 means no requirement.
            if (item.use_limit_level > 0 && item.use_limit_level > GlobalData.PlayerVo.Level)
            {//未达到使用条件
                useBtn.GetComponent<BoxCollider>().enabled = false;
                spriteUse.color = Color.black;
            }
            else
            {
                useBtn.GetComponent<BoxCollider>().enabled = true;
                spriteUse.color = Color.white;
            }

            SpriteProxy.SetSpriteProxy(this.spriteIcon, item.atlasType);
		}
	}
	
	/// <summary>
	/// Shows or hides the whole detail pane as one unit, and always sets the empty-bag hint to the
	/// opposite state.
	/// </summary>
	void SetActivity (bool b)
	{
        this.spriteIconBg2.gameObject.SetActive(b);
		this.labelName.gameObject.SetActive(b);
		this.labelDesc.gameObject.SetActive(b);
		this.labelPrice.gameObject.SetActive(b);
		this.useBtn.gameObject.SetActive(b);
		this.sellBtn.gameObject.SetActive(b);
		this.leftBg.SetActive (b);
		this.spriteIcon.gameObject.SetActive (b);
		this.spriteIconBg.gameObject.SetActive (b);
		this.spritePrice.gameObject.SetActive (b);
		this.equipGo.SetActive (b);
		this.labelItemPrice.gameObject.SetActive (b);
        this.spriteLeft.SetActive(b);
        backgroupGo.SetActive(b);

		this.noItemTip.gameObject.SetActive(!b);
		this.spriteBg.gameObject.SetActive(b);
		this.spriteNameBg.gameObject.SetActive(b);
		this.spriteLine.gameObject.SetActive(b);
	}
	
	/// <summary>
	/// Full rebuild: fetches the items for the current filter, places them into the padded slot
	/// list at their index, gives the grid a new slot instance and selects slot 0 if nothing is
	/// selected. A null result from the manager leaves everything as it was.
	/// </summary>
	void UpdateItemList ()
	{
		var data = GlobalData.ItemDataMng.GetItems(type);
		if (data == null)
		{
			return;
		}
		var length = data.Count;
		ItemDataList.Clear();

        for (int i = 0; i < ITEMGRIDNUM; i++)
        {
            ItemDataList.Add(null);
        }
		for (int i = 0; i < length; i++)
		{
			var	item	= data[i];
			if(item == null)
			{
				continue;
			}
			// pos records each item's slot, so an item sits at the same index it has in the
			// manager's list; null entries leave their slot empty.
			item.pos = i;
			ItemDataList[item.pos] = item;
		}

	    // The grid is only rebuilt while the panel is active in the hierarchy, but ItemDataList is
	    // refreshed either way.
	    if (this.gameObject.activeInHierarchy)
	    {
	        // A new slot is created from the prefab under the grid, given a BagItem whose
	        // ParControl points back to this panel, and passed to SetData with the list.
	        var obj = NGUITools.AddChild(this.itemsListGrid.gameObject, this.itemGoTo);
	        var para = NGUITools.AddMissingComponent<BagItem>(obj);
	        para.ParControl = this;
	        NGUITools.SetActive(obj, true);
	        this.itemsListGrid.SetData(ItemDataList, obj);
	    }
        
	    if(mSelectItemIndex == -1)
		{
            SelectItemByIndex(0, true);
		}

	    SetTipState();
	}

   /// <summary>
   /// Builds the same slot layout as UpdateItemList, but hands the list to the existing grid
   /// through UpdataData2 instead of creating a new slot instance.
   /// </summary>
   void SellUpdateItem()
   {
        var data = GlobalData.ItemDataMng.GetItems(type);
        if (data == null)
        {
            return;
        }
        var length = data.Count;
        ItemDataList.Clear();

        for (int i = 0; i < ITEMGRIDNUM; i++)
        {
            ItemDataList.Add(null);
        }

        for (int i = 0; i < length; i++)
        {
            var item = data[i];
            if (item == null)
            {
                continue;
            }
            item.pos = i;
            ItemDataList[item.pos] = item;
        }

        if (this.gameObject.activeInHierarchy)
        {
            this.itemsListGrid.UpdataData2(ItemDataList);
        }

        if (mSelectItemIndex == -1)
        {
            SelectItemByIndex(0, true);
        }

        SetTipState();
   }

    /// <summary>
    /// Handles one gained item: it is slotted in when the filter is all (-1) or equals its type,
    /// and ignored otherwise.
    /// </summary>
    void AddNewItem(ItemVo item)
    {
        if (type == -1)
        {
            UpdateUseItem(item);
        }
        else
        {
            if (item.type != type)
            {
                return;
            }
            UpdateUseItem(item);
        }
    }

    /// <summary>
    /// The item goes into the first null slot, or at the end when no slot is empty.
    /// </summary>
    void UpdateUseItem(ItemVo item)
    {
        // Example: with slots 0-2 filled and slot 3 null, the item goes to 3. Afterwards the grid
        // redraws from the list and the tab badges refresh.
        bool placed = false;
        for (int i = 0, length = ItemDataList.Count; i < length; i++)
        {
            if (ItemDataList[i]==null)
            {
                ItemDataList[i] = item;
                placed = true;
                break;
            }
        }
        if (!placed)
            ItemDataList.Add(item);
        this.itemsListGrid.UpdateData(ItemDataList);
        SetTipState();
    }
    /// <summary>
    /// Redraws from the data the grid already holds, without rebuilding ItemDataList.
    /// </summary>
    void UpdateItemNum(int itemId)
    {
        this.itemsListGrid.UpdateData();
    }

    /// <summary>
    /// Badge flags for categories 0, 1 and 7 come from the manager and drive tipGo1, tipGo2 and
    /// tipGo3 in that order.
    /// </summary>
    void SetTipState()
    {
        bool b = GlobalData.ItemDataMng.GetItemTip(0);
        this.tipGo1.SetActive(b);
        b = GlobalData.ItemDataMng.GetItemTip(1);
        this.tipGo2.SetActive(b);
        b = GlobalData.ItemDataMng.GetItemTip(7);
        this.tipGo3.SetActive(b);
    }
}

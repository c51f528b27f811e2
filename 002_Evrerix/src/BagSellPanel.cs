/*
 * Confirmation dialog for using or selling a chosen quantity of one bag item. BagPanel opens it
 * and then calls UpdateView, which stores the item and operation, starts the quantity at the full
 * stack and fills in the name, icon and reward text. The minus, add and max buttons move num
 * between 1 and the stack size and refresh the totals. The confirm button sends a use or sell
 * request for num items through BagDataModel and closes the dialog; results reach BagPanel as bag
 * events.
 */
using Civil.Data;
using UnityEngine;


public class BagSellPanel : DomamolDialogBase {

	UILabel		labelTitle;
	UILabel		labelName;
	UILabel		labelSellCount;
	UISprite	spriteGetMoney;
	UILabel		labelGetMoney;
	UILabel		labelBtn;
	UILabel		labelitemMaxnum;
	UILabel		labelItemGet;
	UISprite	spriteIcon;
	UISprite	spriteIconBg;
	UISprite	spriteFrame;
    UISprite backGround2;
    UISprite spriteFuwenIcon;
	GameObject	btnMinus;
	GameObject	btnAdd;
	GameObject	btnMax;
	GameObject	btnSell;
	/// <summary>
	/// Indexed by money_type when selling and by use_effect_type when using, so those values must
	/// be 0 to 3.
	/// </summary>
	static string[] moneyType2SprName = new string[] {"icon-gold coin", "icon-diamond", "icon-physical strength", "icon-kapaitujian"};
    
	ItemVo	item;
	OperationType		type;
	/// <summary>
	/// Chosen quantity; UpdateView resets it to the full stack each time the dialog is filled.
	/// </summary>
	int						num			= 1;


    protected override void Initialize()
    {
        base.Initialize();
        this.allowMaskClick = true;
		this.labelTitle			=	this.Find("lblTitle") as UILabel;
		this.labelName			=	this.Find("lblName") as UILabel;
		this.labelSellCount		=	this.Find("lblSellNum") as UILabel;
		this.labelBtn			=	this.Find("lblSell") as UILabel;
		this.labelitemMaxnum	=	this.Find("lblMax") as UILabel;
		this.labelItemGet		=	this.Find("lblGetTip") as UILabel;
		this.labelGetMoney		=	this.Find("lblGetMoney") as UILabel;
		this.spriteGetMoney		=	this.Find("spriteGetMoney") as UISprite;          
		this.spriteIcon			=	this.Find("spriteItemIcon") as UISprite;
		this.spriteIconBg		=	this.Find("spriteItemQuality") as UISprite;
		this.spriteFrame		=	this.Find("spriteFrame") as UISprite;
		this.backGround2		=	this.Find("spriteBack") as UISprite;
        this.spriteFuwenIcon = this.Find("spriteFuwenIcon") as UISprite;

		this.btnMinus			=	this.Find("goMinus") as GameObject;
		this.btnAdd				=	this.Find("goAdd") as GameObject;
		this.btnMax				=	this.Find("goMax") as GameObject;
		this.btnSell			=	this.Find("btnSell") as GameObject;

		// Start states for the icon overlays; UpdateView sets them again for each item type.
		this.spriteFrame.gameObject.SetActive(true);
		this.spriteFuwenIcon.gameObject.SetActive(false);
        this.backGround2.gameObject.SetActive(false);

		this.labelitemMaxnum.text	=	LS.Str("bag_item_maxnum");
		this.labelItemGet.text		=	LS.Str("bag_item_get");

        UIEventListener.Get(btnMinus).onClick += ClickHandler;
        UIEventListener.Get(btnAdd).onClick += ClickHandler;
        UIEventListener.Get(btnMax).onClick += ClickHandler;
        UIEventListener.Get(btnSell).onClick += ClickSellHandler;
    }
    
    /// <summary>
    /// Minus stops at 1 and add stops at the stack size; the max button takes the whole stack.
    /// </summary>
    void ClickHandler(GameObject go)
    {
        // Any button other than minus or add is treated as max. Example: with a stack of 5 and num
        // at 5, add does nothing and max keeps 5.
        if (btnMinus == go)
        {
            if (num <= 1)
            {
                return;
            }
            num--;
        }else if(btnAdd == go)
        {
            if (num >= item.numb)
            {
                return;
            }
            num++;
        }
        else
        {
            num = item.numb;
        }

        UpdatePrice();
    }

    /// <summary>
    /// Sends the request for num copies of the item by itemId. A sale is skipped with a tooltip if
    /// the function is off at the moment of confirming. The dialog closes in every case.
    /// </summary>
    void ClickSellHandler(GameObject go)
    {
        if (type == OperationType.Use)
        {
			BagDataModel.Instance.CG_USE(item.itemId, num);
        }else if (type == OperationType.Sell)
        {
            //鉴宝功能未开启
            if (!GlobalData.FunctionOpenVO.GetState(EFunctions.JianBao))
            {
                AudioManager.Play(AudioEnum.Audio_Tips_Window);
                ApplicationGlobal.tooltip.TooltipErrorMessage(GlobalData.FunctionOpenVO.NotOpenTips(EFunctions.JianBao));               
            }
            else
            {
				BagDataModel.Instance.CG_SELL(item.itemId, num);
            }
        }

        Close();
    }

    /// <summary>
    /// The total is the unit value times num; for example, sell_price 20 with num 3 shows 60. For
    /// use, the total only updates when use_effect_num is positive; otherwise the text set by
    /// UpdateView stays.
    /// </summary>
    void UpdatePrice()
    {
        if (type == OperationType.Sell)
        {
            labelGetMoney.text = (item.sell_price * num).ToString();
        }else if (type == OperationType.Use && item.use_effect_num > 0)
        {
            labelGetMoney.text = (item.use_effect_num * num).ToString();
        }
        
        this.labelSellCount.text = num + "/" + item.numb;
    }
    
    /// <summary>
    /// Must run right after the dialog opens, because item stays null until then and the buttons
    /// read it. A null itemVo leaves the dialog unchanged.
    /// </summary>
    public void UpdateView(ItemVo itemVo, OperationType operaType)
    {
        if (itemVo == null)
        {
            return;
        }

        // Starts at the full stack, so confirming without adjusting acts on every copy.
        this.num = itemVo.numb;
        this.type = operaType;
        this.item = itemVo;
        if (type == OperationType.Sell)
        {
            this.labelGetMoney.text = (item.sell_price * num).ToString();
            labelBtn.text = LS.Str("file_cs_BagSellModule_0");
            labelTitle.text = LS.Str("file_cs_BagSellModule_1");
        }else
            if (type == OperationType.Use)
        {
            this.labelGetMoney.text = (item.use_effect_num * num).ToString();
            labelBtn.text = LS.Str("file_cs_BagSellModule_2");
            labelTitle.text = LS.Str("file_cs_BagSellModule_3");
        }

        // A reward icon shows for every sale and for any use with a positive effect amount; other
        // uses clear the icon and show a fixed localized text instead of a total.
        if ((item.use_effect_num > 0&&operaType==OperationType.Use) || type == OperationType.Sell)
        {
            if (type == OperationType.Sell)
            {             
                spriteGetMoney.spriteName = moneyType2SprName[(int)item.money_type];
            }
            else
                if (type == OperationType.Use)
                {
                    spriteGetMoney.spriteName = moneyType2SprName[(int)item.use_effect_type];
                }            
        }
        else
        {
			spriteGetMoney.spriteName = string.Empty;
            labelGetMoney.text = LS.Str("file_cs_BagSellModule_4");
        }
       
        labelSellCount.text = num + "/" + item.numb;
        string color = "[" + Assets.Scripts.utils.GameColorUtils.GetColorByQuality((byte)item.quality) + "]";
        this.labelName.text = color + item.name + "[-]";

        this.spriteIcon.spriteName = item.icon.ToString();
        this.spriteIconBg.spriteName = Util.Instance.GetArmFrameSpriteNameByQualityType((byte)item.quality, item.type);

		// Same icon rules as BagPanel's detail pane: types 5, 8, 11 and 12 keep the frame, type 13
		// swaps in stone sprites, and other types show only the icon.
		if ((int)item.type == 5 || (int)item.type == 8 ||(int)item.type == 11||(int)item.type == 12)
		{
            this.spriteFrame.gameObject.SetActive(true);
            this.spriteFuwenIcon.gameObject.SetActive(false);
            this.backGround2.gameObject.SetActive(false);

        }
        else if ((int)item.type == 13)
        {
            Law_stone_attrData ldata = GlobalData.StoneDataMng.GetData(item.itemModelId);
            string typeColor = "";
            this.spriteIcon.spriteName = StoneMatrixBagItem.BgSprite(ldata.level, ldata.runeType,out typeColor);

            // attributes must split on '_' into at least three parts; only the first part picks
            // the overlay sprite.
            string[] valueArry = ldata.attributes.Split('_');
            string key = valueArry[0];
            string op = valueArry[1];
            string value = valueArry[2];           

            this.spriteFuwenIcon.spriteName = StoneMatrixBagItem.RemarkSprite(typeColor, key);
       
            this.spriteFrame.gameObject.SetActive(false);
            this.spriteFuwenIcon.gameObject.SetActive(true);
            this.backGround2.gameObject.SetActive(true);
        }
        else
		{
            this.spriteFrame.gameObject.SetActive(false);
            this.spriteFuwenIcon.gameObject.SetActive(false);            
            this.backGround2.gameObject.SetActive(false);
        
		}

        SpriteProxy.SetSpriteProxy(this.spriteIcon, itemVo.atlasType);
    }
}

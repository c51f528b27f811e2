/*
 * Shows one stone entry in a stone-matrix bag list and broadcasts its identity when clicked.
 * SetData passes a StoneMatrixItemVo to OnSetItemData, which looks up the stone's attribute row by
 * model id. At most one of the three SetIf methods, chosen by runeType 0, 1 or 2, then sets the
 * type, the overlay position and the sprites. The static helpers build sprite names from colour
 * level and rune type, split the attribute string into key, value and flag, and format the bonus
 * text, and other code can call them without an instance.
 */
using System;
using UnityEngine;
using CommonConfig;

public class StoneMatrixBagItem : BaseItem
{
	#region Core

	/// <summary>
	/// Init checks this flag, so the widget lookup and click wiring happen once however often
	/// SetData is called.
	/// </summary>
	private bool init = false;

	protected UISprite Sprite_icon;

	protected UISprite Sprite_iconfuhao;
	
	protected UILabel Label_mingcheng;
	
	protected UILabel Label_shuliang;
	
	protected UILabel Label_miaoshu;
	
	private UILabel Label_value;
	


	private int itemid;
	private int itemModelId;
	private int type; //精华0，符文1，印记2

	private int curNum ;
	private int quality; // 0-10，和item表的品质一致

	protected void Init()
	{
		if (init)
		{
			return;
		}
		init = true;
		
		Sprite_icon = transform.Find("Sprite_icon").GetComponent<UISprite>();
		Sprite_iconfuhao = transform.Find("Sprite_icon/Sprite_iconfuhao").GetComponent<UISprite>();
		Label_mingcheng =transform.Find("Label_mingcheng ").GetComponent<UILabel>();
		Label_shuliang = transform.Find("Label_shuliang").GetComponent<UILabel>();
		Label_miaoshu = transform.Find("Label_miaoshu").GetComponent<UILabel>();


		Label_value = transform.Find("Label_value").GetComponent<UILabel>();
		UIEventListener.Get(gameObject).onClick = ClickHandler;

	}

	private void ClickHandler(GameObject obj)
	{
		// The event carries the type from the last matching SetIf call, the model id and the
		// count. Listeners receive it as an object under the "StoneMatrixModule_ClickLeftItem"
		// key.
		StoneMatrixClickEvent data = new StoneMatrixClickEvent ();
		data.type = type;
		data.modelid = itemModelId;
		data.curNum = curNum;
		object evt = data;
		Messenger.Broadcast<object>("StoneMatrixModule_ClickLeftItem", evt);
		
	}
	
	public override void SetData(object data)
	{
		base.SetData(data);
		OnSetItemData(data);
	}

	private void OnSetItemData(object obj)
	{
		Init ();
				
		// Init runs before the cast, so the widgets exist even when obj is not a
		// StoneMatrixItemVo; in that case nothing else changes.
		StoneMatrixItemVo itemData = obj as StoneMatrixItemVo;
		if (itemData == null)
		{
			return;
		}
		curNum = itemData.number;
		// A count of 1 or less shows no count text, and a count of 3 shows " *3".
		Label_shuliang.text = (itemData.number>1)?(" *"+itemData.number):string.Empty;
		Law_stone_attrData attriData = GlobalData.StoneDataMng.GetData(itemData.modelid);
		itemModelId = itemData.modelid;
		Label_mingcheng.text = itemData.name;
		quality = itemData.quality;
		// Each of these calls returns early unless runeType matches, so at most one applies. A
		// runeType outside 0 to 2 leaves the type and sprites from the previous data.
		SetIfJinghua(attriData);
		SetIfFuwen(attriData);
		SetIfYinji(attriData);

	}
	private void SetIfJinghua(Law_stone_attrData attriData)
	{
		if(attriData.runeType!=0)
		{
			return;
		}
		type = 0;
		// Only runeType 0 moves the overlay down by 4; the other two place it at the icon's
		// origin.
		Sprite_iconfuhao.transform.localPosition = new Vector3(0,-4);
		SetSpriteData(attriData);
	}
	private void SetIfFuwen(Law_stone_attrData attriData)
	{
		if(attriData.runeType!=1)
		{
			return;
		}
		type = 1;
		Sprite_iconfuhao.transform.localPosition = new Vector3(0,0);
		SetSpriteData(attriData);
	}
	private void SetIfYinji(Law_stone_attrData attriData)
	{
		if(attriData.runeType!=2)
		{
			return;
		}
		type = 2;
		Sprite_iconfuhao.transform.localPosition = new Vector3(0,0);
		SetSpriteData(attriData);
	}

	private void SetSpriteData(Law_stone_attrData attriData)
	{
		
		string stonebg = string.Empty;
		string bg;
		stonebg = BgSprite (attriData.level, attriData.runeType,out bg);
		Sprite_icon.spriteName = stonebg;

		// attributes must hold at least three '_'-separated parts: attribute key, value and
		// percent flag, as in "atk_0.05_pt". Fewer parts throw on indexing.
		string[] arry = attriData.attributes.Split('_');
		string attri = arry[0];
		string attr_value = arry[1];
		string ispercent = arry[2];
		
		// The overlay name joins the colour prefix from BgSprite with a suffix chosen by
		// attribute.
		string sp = RemarkSprite (bg,attri);
		Sprite_iconfuhao.spriteName = sp;

		// GetDesc takes the value before the flag, so these two arguments are passed in the
		// same order as its parameters.
		string des = GetDesc(attri,attr_value,ispercent);
		Label_miaoshu.text = attriData.name;
		Label_value.text = des;
	}

	#endregion

	public static string RemarkSprite(string fuhaokaitou,string attri)
	{
		// Attribute keys not listed give an empty sprite name, and "cthm" and "drpt" map to the
		// same suffix.
		string stoneicon = string.Empty;
		if(attri == "hp")
		{
			stoneicon = fuhaokaitou + "shengming";
		}else if(attri == "atk")
		{
			stoneicon = fuhaokaitou + "gongji";
		}else if(attri== "as")
		{
			stoneicon = fuhaokaitou + "gongjisudu";
		}else if(attri=="ms")
		{
			stoneicon = fuhaokaitou + "yidong";
		}else if(attri =="crit")
		{
			stoneicon = fuhaokaitou + "baojilv";
		}else if(attri=="cthm")
		{
			stoneicon = fuhaokaitou + "baoji";
		}else if(attri == "drpt")
		{
			stoneicon = fuhaokaitou + "baoji";
		}
		return stoneicon;
	}

	// 根据宝石modelId 获取宝石的背景图和属性图
	public static void GetMatrixStoneSprite(int modelId,out string stonebg,out string stoneicon)
	{
		stonebg = string.Empty;
		stoneicon = string.Empty;

		// An unknown model id logs an error and leaves both outputs empty.
		if(!GlobalData.StoneDataMng.attrDic.ContainsKey(modelId))
		{
			Debug.LogError("law_stone_attr table doesn't contains "+modelId);
			return;
		}
		Law_stone_attrData attridata = GlobalData.StoneDataMng.attrDic[modelId];
		GetMatrixStoneSprite(attridata,out stonebg,out stoneicon);
	}

	// 根据宝石属性数据获取宝石的背景图和属性图
	public static void GetMatrixStoneSprite(Law_stone_attrData attridata,out string stonebg,out string stoneicon)
	{
			string bg;
			// 颜色等级
			stonebg = BgSprite (attridata.level, attridata.runeType,out bg);
			// 属性
			string[] arry = attridata.attributes.Split('_');
			string attri = arry[0];
			string attr_value = arry[1];
			string ispercent = arry[2];
			
			stoneicon = RemarkSprite (bg,attri);
	}

	// 根据type 获取宝石类型图集名字
	private static string GetTypeShape(int type)
	{
		// Types other than 0, 1 and 2 give an empty shape.
		string typeshape = string.Empty;
		if (type == 0)
		{
			typeshape = "sanjiaoxing";
		}
		else if (type == 1)
		{
			typeshape = "lingxing";
		}
		else if (type == 2)
		{
			typeshape = "xingxing";
		}

		return typeshape;
	}
	// 获取品质颜色名称
	private static string GetLevelColor(int level)
	{
		// Levels outside 1 to 10 give an empty colour, so level 0 with type 0 yields the prefix
		// "icon_-" and the background "icon_sanjiaoxing-".
		string color = string.Empty;
		if (level == 1)
		{
			color = "baise";
		}
		else if (level == 2)
		{
			color = "lvse";
		}
		else if (level == 3)
		{
			color = "lanse";
		}
		else if (level == 4)
		{
			color = "zise";
		}
		else if (level == 5)
		{
			color = "chengse";
		}
		else if (level == 6)
		{
			color = "hongse";
		}
		else if (level == 7)
		{
			color = "jinse";
		}
		else if (level == 8)
		{
			color = "heise";
		}
		else if (level == 9)
		{
			color = "fense";
		}
		else if (level == 10)
		{
			color = "shenhongse";
		}
		return color;
	}

	// 宝石背景 获取品质等级和宝石类型图集名字
	public static string BgSprite(int level, int type,out string fuhaokaitou)
	{
		fuhaokaitou = string.Empty;
		string color = GetLevelColor(level);
		string typeshape = GetTypeShape(type);
		// Level 3 with type 1 yields the prefix "icon_lanse-" and the background
		// "icon_lingxing-lanse". The prefix holds only the colour part, and RemarkSprite completes
		// it.
		fuhaokaitou = "icon_" + color + "-";
		string spritename = "icon_"+typeshape+"-"+color;
		return spritename;
	}

	// 判断是不是百分比
	public static bool IsPercent(string percent)
	{
		// The comparison ignores case. "basept", "addpt" and "pt" count as percentages, and every
		// other flag, including "base" and "add", counts as flat. A null flag throws on ToLower.
		string str = percent.ToLower();
		if (str == "base")
		{
			return false;
		}
		else if (str == "basept")
		{
			return true;
		}
		else if (str == "add")
		{
			return false;
		}
		else if (str == "addpt")
		{
			return true;
		}
		else if (str == "pt")
		{
			return true;
		}
		return false;
	}
	// 根据属性，加成值 ，是否百分比 获取文字描述
	public static string GetDesc(string attri,string attr_value,string ispercent,string name)
	{
		// Same formatting as the three-argument overload, with name placed before the sign.
		bool isPercent = IsPercent(ispercent);
		string content = string.Empty;
		if (isPercent)
		{
			float number = float.Parse(attr_value);
			number *= 100f;
			number = (float)System.Math.Round(number,2);
			content = name + "+" + number + "%";
		}
		else
		{
			float number = float.Parse(attr_value);
			number = (float)System.Math.Round(number,2);
			content = name + "+" + number;
		}
		return content;
	}
	
	public static string GetDesc(string attri,string attr_value,string ispercent)
	{
		bool isPercent = IsPercent(ispercent);
		string content = string.Empty;
		if (isPercent)
		{
			// Percentage values are stored as fractions, so "0.125" becomes 12.5 and shows
			// "+12.5%". Flat values are rounded to two places, so "30.456" shows "+30.46".
			// float.Parse throws on text that is not a number.
			float number = float.Parse(attr_value);
			number *= 100f;
			number = (float)System.Math.Round(number,2);
			content = "+" + number + "%";
		}
		else
		{
			float number = float.Parse(attr_value);
			number = (float)System.Math.Round(number,2);
			content = "+" + number;
		}
		return content;
	}

}

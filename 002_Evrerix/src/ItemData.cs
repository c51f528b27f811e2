/*
 * A row of the item table, read and written field by field in one fixed order;
 * ItemDataManager.GetItemData copies it into an ItemVo, turning the sell and use strings into
 * flags by a case-insensitive match with "True".
 */
using System;

[Serializable]
public class ItemData : DataBase
{
	public int id;
	public int altasType;
	public int icon;
	/// <summary>
	/// info and name resolve their raw keys through LSTransfer.Get on first read and keep a
	/// non-null result; the setters replace it.
	/// </summary>
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public int money_type;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public byte quality;
	public string sell;
	public int sell_price;
	public int type;
	public int use_effect_num;
	public string use;
	public int use_effect_type;
	public int use_limit_level;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		altasType = rd.ReadInt();
		icon = rd.ReadInt();
		__info = rd.ReadString();
		money_type = rd.ReadInt();
		__name = rd.ReadString();
		quality = rd.ReadByte();
		sell = rd.ReadString();
		sell_price = rd.ReadInt();
		type = rd.ReadInt();
		use_effect_num = rd.ReadInt();
		use = rd.ReadString();
		use_effect_type = rd.ReadInt();
		use_limit_level = rd.ReadInt();
	}

	/// <summary>
	/// Writes the raw keys, not the resolved text, in Read's order; moving one field in either
	/// method misaligns every field after it.
	/// </summary>
	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(altasType);
		wd.Write(icon);
		wd.Write(__info);
		wd.Write(money_type);
		wd.Write(__name);
		wd.Write(quality);
		wd.Write(sell);
		wd.Write(sell_price);
		wd.Write(type);
		wd.Write(use_effect_num);
		wd.Write(use);
		wd.Write(use_effect_type);
		wd.Write(use_limit_level);
	}

}

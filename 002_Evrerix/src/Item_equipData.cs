/*
 * A row of the item_equip table, read and written in one matching field order; ItemEquitVo parses
 * its attributes string into an AttributeVo, and ItemDataManager takes its type as an item's
 * equipment slot.
 */
using System;

[Serializable]
public class Item_equipData : DataBase
{
	public int id;
	public string attack_growth;
	public string attributes;
	public int base_model_id;
	public string defense_growth;
	public int level;
	/// <summary>
	/// name resolves __name through LSTransfer.Get on first read, while Write keeps the raw key.
	/// </summary>
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int next_level_id;
	public byte quality;
	public int suit;
	public int type;
	public int upgrade_exp;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		attack_growth = rd.ReadString();
		attributes = rd.ReadString();
		base_model_id = rd.ReadInt();
		defense_growth = rd.ReadString();
		level = rd.ReadInt();
		__name = rd.ReadString();
		next_level_id = rd.ReadInt();
		// quality is one byte in the stream, so ReadByte here and the byte Write must stay paired.
		quality = rd.ReadByte();
		suit = rd.ReadInt();
		type = rd.ReadInt();
		upgrade_exp = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(attack_growth);
		wd.Write(attributes);
		wd.Write(base_model_id);
		wd.Write(defense_growth);
		wd.Write(level);
		wd.Write(__name);
		wd.Write(next_level_id);
		wd.Write(quality);
		wd.Write(suit);
		wd.Write(type);
		wd.Write(upgrade_exp);
	}

}

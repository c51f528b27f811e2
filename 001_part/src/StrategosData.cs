/*
 * Holds a strategos record of eight ints and six strings. __info and __name are localization keys,
 * and attack_growth, active_skills, attributes and defense_growth are kept as unparsed text. Read
 * and Write list the fields in one order, starting with __info and ending with
 * open_active_pos_numb. info and name resolve through LSTransfer on the first get and cache the
 * result.
 */
using System;

[Serializable]
public class StrategosData : DataBase
{
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public int model;
	public int consume_id;
	public int audio;
	public string attack_growth;
	public int country;
	public string active_skills;
	public int manage;
	public int active_pos_numb;
	public int id;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public string attributes;
	public string defense_growth;
	public int open_active_pos_numb;

	public override void Read(ReadData rd)
	{
		// Eight ints give 32 fixed bytes, and each string adds two bytes per char plus a two-byte
		// terminator.
		__info = rd.ReadString();
		model = rd.ReadInt();
		consume_id = rd.ReadInt();
		audio = rd.ReadInt();
		attack_growth = rd.ReadString();
		country = rd.ReadInt();
		active_skills = rd.ReadString();
		manage = rd.ReadInt();
		active_pos_numb = rd.ReadInt();
		id = rd.ReadInt();
		__name = rd.ReadString();
		attributes = rd.ReadString();
		defense_growth = rd.ReadString();
		open_active_pos_numb = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(__info);
		wd.Write(model);
		wd.Write(consume_id);
		wd.Write(audio);
		wd.Write(attack_growth);
		wd.Write(country);
		wd.Write(active_skills);
		wd.Write(manage);
		wd.Write(active_pos_numb);
		wd.Write(id);
		wd.Write(__name);
		wd.Write(attributes);
		wd.Write(defense_growth);
		wd.Write(open_active_pos_numb);
	}

}

/*
 * Holds one level of a skill as fifteen ints and three localization keys, __tips, __info and
 * __name. Read and Write visit the fields in the same order, so changing only one side shifts
 * every later field. The tips, info and name properties resolve their keys through LSTransfer on
 * the first get, while Write still emits the keys.
 */
using System;

[Serializable]
public class Strategos_skill_levelData : DataBase
{
	public int id;
	public string __tips; private string _tips; public string tips { get { if ( _tips == null ) { _tips = LSTransfer.Get(__tips); } return _tips; } set { _tips = value; } }
	public int base_add_id;
	public int need_gold;
	/// <summary>
	/// Setting info to null makes the next get look up __info again.
	/// </summary>
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public int level;
	public int type;
	public int is_passivity;
	public int skill_type;
	public int skill_id;
	public int next_level;
	public int quality;
	public int cd_time;
	public int need_strategos_star;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int ai_pos_type;
	public int base_skill_id;
	public int consume;

	public override void Read(ReadData rd)
	{
		// The fixed part is 60 bytes. Example: keys of 3, 5 and 4 chars add 8, 12 and 10 bytes,
		// giving 90 bytes in all.
		id = rd.ReadInt();
		__tips = rd.ReadString();
		base_add_id = rd.ReadInt();
		need_gold = rd.ReadInt();
		__info = rd.ReadString();
		level = rd.ReadInt();
		type = rd.ReadInt();
		is_passivity = rd.ReadInt();
		skill_type = rd.ReadInt();
		skill_id = rd.ReadInt();
		next_level = rd.ReadInt();
		quality = rd.ReadInt();
		cd_time = rd.ReadInt();
		need_strategos_star = rd.ReadInt();
		__name = rd.ReadString();
		ai_pos_type = rd.ReadInt();
		base_skill_id = rd.ReadInt();
		consume = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(__tips);
		wd.Write(base_add_id);
		wd.Write(need_gold);
		wd.Write(__info);
		wd.Write(level);
		wd.Write(type);
		wd.Write(is_passivity);
		wd.Write(skill_type);
		wd.Write(skill_id);
		wd.Write(next_level);
		wd.Write(quality);
		wd.Write(cd_time);
		wd.Write(need_strategos_star);
		wd.Write(__name);
		wd.Write(ai_pos_type);
		wd.Write(base_skill_id);
		wd.Write(consume);
	}

}

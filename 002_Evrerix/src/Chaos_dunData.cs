/*
 * Holds one record's fields and moves them to and from a binary stream through Read and Write,
 * which keep one fixed order; name turns the raw key in __name into display text only when it is
 * first read.
 */
using System;

[Serializable]
public class Chaos_dunData : DataBase
{
	public int id;
	public int icon;
	/// <summary>
	/// The first read passes __name to LSTransfer.Get and caches the result; the setter replaces
	/// the cached text and leaves __name unchanged.
	/// </summary>
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int ration;
	public int reward_output_id;
	public int section_id;
	public string section_name;
	public int sword;

	/// <summary>
	/// Values are read back one after another, so this order must match Write field for field.
	/// </summary>
	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		icon = rd.ReadInt();
		__name = rd.ReadString();
		ration = rd.ReadInt();
		reward_output_id = rd.ReadInt();
		section_id = rd.ReadInt();
		section_name = rd.ReadString();
		sword = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(icon);
		wd.Write(__name);
		wd.Write(ration);
		wd.Write(reward_output_id);
		wd.Write(section_id);
		wd.Write(section_name);
		wd.Write(sword);
	}

}

/*
 * Holds one city record and moves it to and from a binary stream through Read and Write, which
 * keep the same fixed order. The name is kept as a raw key in __name and turned into display text
 * only when name is first read.
 */
using System;

[Serializable]
public class CityData : DataBase
{
	public int id;
	public string city_background;
	public int city_background_audio;
	public int coordinate_id;
	public int enter_level;
	public int group;
	public int info;
	public int item_module_id;
	/// <summary>
	/// The first read looks up __name through LSTransfer.Get and caches the result; assigning name
	/// overrides the cached text but leaves __name, which is what Write stores.
	/// </summary>
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int revenue_count;
	public int sweep_output_id;
	public int sweep_ration;
	public int att_consume_id;

	/// <summary>
	/// Each value is read in sequence, so adding, removing or reordering a field here needs the
	/// same change in Write.
	/// </summary>
	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		city_background = rd.ReadString();
		city_background_audio = rd.ReadInt();
		coordinate_id = rd.ReadInt();
		enter_level = rd.ReadInt();
		group = rd.ReadInt();
		info = rd.ReadInt();
		item_module_id = rd.ReadInt();
		__name = rd.ReadString();
		revenue_count = rd.ReadInt();
		sweep_output_id = rd.ReadInt();
		sweep_ration = rd.ReadInt();
		att_consume_id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(city_background);
		wd.Write(city_background_audio);
		wd.Write(coordinate_id);
		wd.Write(enter_level);
		wd.Write(group);
		wd.Write(info);
		wd.Write(item_module_id);
		wd.Write(__name);
		wd.Write(revenue_count);
		wd.Write(sweep_output_id);
		wd.Write(sweep_ration);
		wd.Write(att_consume_id);
	}

}

/*
 * Holds one city chest record whose city name and chest name are kept as raw keys and turned into
 * display text through LSTransfer.Get on first read.
 */
using System;

[Serializable]
public class City_chestData : DataBase
{
	public int id;
	/// <summary>
	/// Both getters cache the looked-up text, while Write stores the raw keys.
	/// </summary>
	public string __cityName; private string _cityName; public string cityName { get { if ( _cityName == null ) { _cityName = LSTransfer.Get(__cityName); } return _cityName; } set { _cityName = value; } }
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int outputId;
	public int role_id;

	/// <summary>
	/// The order must match Write, since the two name keys are adjacent strings told apart only by
	/// position.
	/// </summary>
	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		__cityName = rd.ReadString();
		__name = rd.ReadString();
		outputId = rd.ReadInt();
		role_id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(__cityName);
		wd.Write(__name);
		wd.Write(outputId);
		wd.Write(role_id);
	}

}

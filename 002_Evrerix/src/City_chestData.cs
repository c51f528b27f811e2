using System;

[Serializable]
public class City_chestData : DataBase
{
	public int id;
	public int cityName;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int outputId;
	public int role_id;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		cityName = rd.ReadInt();
		__name = rd.ReadString();
		outputId = rd.ReadInt();
		role_id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(cityName);
		wd.Write(__name);
		wd.Write(outputId);
		wd.Write(role_id);
	}

}

using System;

/// <summary>
/// A row of the output table: one entry of an output (a reward id), what it gives and how many.
/// </summary>
[Serializable]
public class OutputData : DataBase
{
	public int id;
	public int outputId;
	public int type;
	public int itemId;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public string number;
	public int quality;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		outputId = rd.ReadInt();
		type = rd.ReadInt();
		itemId = rd.ReadInt();
		__name = rd.ReadString();
		number = rd.ReadString();
		quality = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(outputId);
		wd.Write(type);
		wd.Write(itemId);
		wd.Write(__name);
		wd.Write(number);
		wd.Write(quality);
	}

}

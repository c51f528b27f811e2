/*
 * A row of the law stone attribute table, read and written field by field in one order; name
 * resolves __name through LSTransfer.Get on first read.
 */
using System;

[Serializable]
public class Law_stone_attrData : DataBase
{
	public int id;
	public int attrType;
	public string attributes;
	public int isShow;
	public int level;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int runeType;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		attrType = rd.ReadInt();
		attributes = rd.ReadString();
		isShow = rd.ReadInt();
		level = rd.ReadInt();
		__name = rd.ReadString();
		runeType = rd.ReadInt();
	}

	/// <summary>
	/// Field order here must match Read's, since Read takes the values back in this order.
	/// </summary>
	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(attrType);
		wd.Write(attributes);
		wd.Write(isShow);
		wd.Write(level);
		wd.Write(__name);
		wd.Write(runeType);
	}

}

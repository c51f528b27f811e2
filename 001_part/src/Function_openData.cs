/*
 * Holds a record of four ints and two plain strings; condition and info are not localized, and
 * Read and Write share one field order.
 */
using System;

[Serializable]
public class Function_openData : DataBase
{
	public int id;
	public string condition;
	public string info;
	public int postType;
	public int type;
	public int index;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		condition = rd.ReadString();
		info = rd.ReadString();
		postType = rd.ReadInt();
		type = rd.ReadInt();
		index = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(condition);
		wd.Write(info);
		wd.Write(postType);
		wd.Write(type);
		wd.Write(index);
	}

}

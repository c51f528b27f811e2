/*
 * Holds a name, its content text and an id, serialized as two strings then one int.
 */
using System;

[Serializable]
public class LocalizationData : DataBase
{
	public string name;
	public string content;
	public int id;

	public override void Read(ReadData rd)
	{
		name = rd.ReadString();
		content = rd.ReadString();
		id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(name);
		wd.Write(content);
		wd.Write(id);
	}

}

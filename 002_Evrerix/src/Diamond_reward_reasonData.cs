/*
 * A table row of an id and a detail text, read and written in that same order.
 */
using System;

[Serializable]
public class Diamond_reward_reasonData : DataBase
{
	public int id;
	public string detail;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		detail = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(detail);
	}

}

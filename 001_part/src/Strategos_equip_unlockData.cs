/*
 * Holds an id and a level as a fixed 8-byte record, id first.
 */
using System;

[Serializable]
public class Strategos_equip_unlockData : DataBase
{
	public int id;
	public int level;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		level = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(level);
	}

}

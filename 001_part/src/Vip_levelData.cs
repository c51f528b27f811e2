/*
 * Holds an id and a diamond amount as an 8-byte record, id first.
 */
using System;

[Serializable]
public class Vip_levelData : DataBase
{
	public int id;
	public int diamond;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		diamond = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(diamond);
	}

}

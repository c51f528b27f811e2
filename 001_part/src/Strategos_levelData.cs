/*
 * Holds four ints per level, so each record is 16 bytes, with nextgridlevel read first and grid
 * last.
 */
using System;

[Serializable]
public class Strategos_levelData : DataBase
{
	public int nextgridlevel;
	public int id;
	public int exp;
	public int grid;

	public override void Read(ReadData rd)
	{
		nextgridlevel = rd.ReadInt();
		id = rd.ReadInt();
		exp = rd.ReadInt();
		grid = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(nextgridlevel);
		wd.Write(id);
		wd.Write(exp);
		wd.Write(grid);
	}

}

/*
 * A map coordinate row whose id, x and y are read and written as ints in that order.
 */
using System;

[Serializable]
public class Bigmap_coordinateData : DataBase
{
	public int id;
	public int x;
	public int y;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		x = rd.ReadInt();
		y = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(x);
		wd.Write(y);
	}

}

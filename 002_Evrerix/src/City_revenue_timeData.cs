/*
 * Holds one record of two integers, an id and a time, read and written in that order.
 */
using System;

[Serializable]
public class City_revenue_timeData : DataBase
{
	public int id;
	public int time;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		time = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(time);
	}

}

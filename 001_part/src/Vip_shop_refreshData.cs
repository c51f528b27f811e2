/*
 * Holds a consume id, a times count and an id as a fixed 12-byte record in that order.
 */
using System;

[Serializable]
public class Vip_shop_refreshData : DataBase
{
	public int consume_id;
	public int times;
	public int id;

	public override void Read(ReadData rd)
	{
		consume_id = rd.ReadInt();
		times = rd.ReadInt();
		id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(consume_id);
		wd.Write(times);
		wd.Write(id);
	}

}

/*
 * Holds one revenue reward record: an id, a city id, a revenue count and a rewards string, read
 * and written in the same order.
 */
using System;

[Serializable]
public class City_revenue_rewardData : DataBase
{
	public int id;
	public int cityId;
	public int revenueCount;
	public string rewards;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		cityId = rd.ReadInt();
		revenueCount = rd.ReadInt();
		rewards = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(cityId);
		wd.Write(revenueCount);
		wd.Write(rewards);
	}

}

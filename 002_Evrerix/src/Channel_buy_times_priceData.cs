/*
 * A row pairing an id with a price, read and written in that order.
 */
using System;

[Serializable]
public class Channel_buy_times_priceData : DataBase
{
	public int id;
	public int price;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		price = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(price);
	}

}

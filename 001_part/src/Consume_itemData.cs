/*
 * Holds three ints, item_model_id, number and id, as a fixed 12-byte record in that order.
 */
using System;

[Serializable]
public class Consume_itemData : DataBase
{
	public int item_model_id;
	public int number;
	public int id;

	public override void Read(ReadData rd)
	{
		item_model_id = rd.ReadInt();
		number = rd.ReadInt();
		id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(item_model_id);
		wd.Write(number);
		wd.Write(id);
	}

}

/*
 * A card compose row holding id and consume_id, read and written in that order.
 */
using System;

[Serializable]
public class Card_item_composeData : DataBase
{
	public int id;
	public int consume_id;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		consume_id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(consume_id);
	}

}

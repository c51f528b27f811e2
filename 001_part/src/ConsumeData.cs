/*
 * Holds a cost record of four int amounts, an id, a localized info key, an item string and one
 * more int, serialized by Read and Write in identical field order.
 */
using System;

[Serializable]
public class ConsumeData : DataBase
{
	public int consume_debris;
	public int consume_diamond;
	public int consume_gold;
	public int id;
	/// <summary>
	/// info looks up __info through LSTransfer on the first get and keeps the result, while __info
	/// stays the serialized value.
	/// </summary>
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public string consume_item;
	public int consume_cardsoul;

	public override void Read(ReadData rd)
	{
		consume_debris = rd.ReadInt();
		consume_diamond = rd.ReadInt();
		consume_gold = rd.ReadInt();
		id = rd.ReadInt();
		__info = rd.ReadString();
		consume_item = rd.ReadString();
		consume_cardsoul = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(consume_debris);
		wd.Write(consume_diamond);
		wd.Write(consume_gold);
		wd.Write(id);
		wd.Write(__info);
		wd.Write(consume_item);
		wd.Write(consume_cardsoul);
	}

}

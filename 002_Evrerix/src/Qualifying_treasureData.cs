/*
 * A row of the qualifying_treasure table, read and written field by field in one order.
 * con_win_treasure_id is kept as a string, while the other fields are ints.
 */
using System;

[Serializable]
public class Qualifying_treasureData : DataBase
{
	public int id;
	public string con_win_treasure_id;
	public int distance;
	public int treasure_id;
	public int treasure_type;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		con_win_treasure_id = rd.ReadString();
		distance = rd.ReadInt();
		treasure_id = rd.ReadInt();
		treasure_type = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(con_win_treasure_id);
		wd.Write(distance);
		wd.Write(treasure_id);
		wd.Write(treasure_type);
	}

}

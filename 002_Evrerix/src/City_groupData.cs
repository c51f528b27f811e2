/*
 * Holds one city group record of five integers, read and written in the same fixed order.
 */
using System;

[Serializable]
public class City_groupData : DataBase
{
	public int id;
	public int explore_dungeon;
	public int explore_gold;
	public int explore_level;
	public int position;

	/// <summary>
	/// The four integers after id are read in order (explore_dungeon, explore_gold, explore_level,
	/// position), matching Write.
	/// </summary>
	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		explore_dungeon = rd.ReadInt();
		explore_gold = rd.ReadInt();
		explore_level = rd.ReadInt();
		position = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(explore_dungeon);
		wd.Write(explore_gold);
		wd.Write(explore_level);
		wd.Write(position);
	}

}

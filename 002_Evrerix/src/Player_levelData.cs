/*
 * A player_level table row holding max_strengthen_level. Read and Write use the same field order.
 */
using System;

[Serializable]
public class Player_levelData : DataBase
{
	public int id;
	public int max_strengthen_level;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		max_strengthen_level = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(max_strengthen_level);
	}

}

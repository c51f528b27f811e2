/*
 * A battle table row. Read and Write keep one order (id, battle_background_audio, win, xy0, xy1,
 * enemies), so a row written by Write reads back field for field.
 */
using System;

[Serializable]
public class BattleData : DataBase
{
	public int id;
	public int battle_background_audio;
	public string win;
	public string xy0;
	public string xy1;
	public int enemies;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		battle_background_audio = rd.ReadInt();
		win = rd.ReadString();
		xy0 = rd.ReadString();
		xy1 = rd.ReadString();
		enemies = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(battle_background_audio);
		wd.Write(win);
		wd.Write(xy0);
		wd.Write(xy1);
		wd.Write(enemies);
	}

}

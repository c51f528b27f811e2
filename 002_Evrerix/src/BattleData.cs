using System;

[Serializable]
public class BattleData : DataBase
{
	public int id;
	public int battle_background_audio;
	public string win;
	public int xy0;
	public int xy1;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		battle_background_audio = rd.ReadInt();
		win = rd.ReadString();
		xy0 = rd.ReadInt();
		xy1 = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(battle_background_audio);
		wd.Write(win);
		wd.Write(xy0);
		wd.Write(xy1);
	}

}

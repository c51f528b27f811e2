/*
 * One conquest grade row; Read and Write take its four fields in the same order, so rows
 * round-trip.
 */
using System;

[Serializable]
public class Conquest_gradeData : DataBase
{
	public int id;
	public string cards;
	public int description;
	public int icon_id;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		cards = rd.ReadString();
		description = rd.ReadInt();
		icon_id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(cards);
		wd.Write(description);
		wd.Write(icon_id);
	}

}

/*
 * One row of the colosseum table, read and written field by field.
 */
using System;

[Serializable]
public class ColosseumData : DataBase
{
	public int id;
	public int battles;
	public int level;
	public string output_id;
	public int tips;
	public string wave_number;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		battles = rd.ReadInt();
		level = rd.ReadInt();
		output_id = rd.ReadString();
		tips = rd.ReadInt();
		wave_number = rd.ReadString();
	}

	/// <summary>
	/// Writes in the same order that Read uses, so a written row reads back unchanged.
	/// </summary>
	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(battles);
		wd.Write(level);
		wd.Write(output_id);
		wd.Write(tips);
		wd.Write(wave_number);
	}

}

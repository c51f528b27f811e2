/*
 * Holds two unparsed strings, rations and targets, then an id, in the same order for Read and
 * Write.
 */
using System;

[Serializable]
public class Troop_restrictionData : DataBase
{
	public string rations;
	public string targets;
	public int id;

	public override void Read(ReadData rd)
	{
		rations = rd.ReadString();
		targets = rd.ReadString();
		id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(rations);
		wd.Write(targets);
		wd.Write(id);
	}

}

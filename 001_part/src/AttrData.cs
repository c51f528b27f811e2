/*
 * Holds an attribute record of five ints and two strings, which Read fills and Write emits in the
 * same field order so the bytes round-trip.
 */
using System;

[Serializable]
public class AttrData : DataBase
{
	public int vi;
	public int model_id;
	public int wd;
	public string attributes;
	public int special;
	public int id;
	public string effects;

	public override void Read(ReadData rd)
	{
		vi = rd.ReadInt();
		model_id = rd.ReadInt();
		wd = rd.ReadInt();
		attributes = rd.ReadString();
		special = rd.ReadInt();
		id = rd.ReadInt();
		effects = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(vi);
		wd.Write(model_id);
		// The parameter wd hides the field wd, so this.wd is needed to write the field and not the
		// writer.
		wd.Write(this.wd);
		wd.Write(attributes);
		wd.Write(special);
		wd.Write(id);
		wd.Write(effects);
	}

}

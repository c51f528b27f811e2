/*
 * Holds one banner colour record: an id and three float channels, read and written in the fixed
 * order b, g, r.
 */
using System;

[Serializable]
public class City_banner_colorData : DataBase
{
	public int id;
	public float b;
	public float g;
	public float r;

	/// <summary>
	/// Read must keep the order Write uses, because the floats have no labels and are told apart
	/// only by position.
	/// </summary>
	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		b = rd.ReadFloat();
		g = rd.ReadFloat();
		r = rd.ReadFloat();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(b);
		wd.Write(g);
		wd.Write(r);
	}

}

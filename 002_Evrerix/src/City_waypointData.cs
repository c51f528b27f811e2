/*
 * Holds one waypoint record: an id, a distance, from and to, a type and a way_points string, read
 * and written in the same fixed order.
 */
using System;

[Serializable]
public class City_waypointData : DataBase
{
	public int id;
	public int distance;
	public int from;
	public int to;
	public int type;
	public string way_points;

	/// <summary>
	/// from, to and type are adjacent integers told apart only by position, so Read and Write must
	/// keep this order.
	/// </summary>
	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		distance = rd.ReadInt();
		from = rd.ReadInt();
		to = rd.ReadInt();
		type = rd.ReadInt();
		way_points = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(distance);
		wd.Write(from);
		wd.Write(to);
		wd.Write(type);
		wd.Write(way_points);
	}

}

/*
 * Holds one record with an id and three strings, read and written in the same fixed order.
 */
using System;

[Serializable]
public class City_build_postionData : DataBase
{
	public int id;
	public string castellan;
	public string city_background;
	public string market;

	/// <summary>
	/// Read takes the strings in the order castellan, city background, market, which is the order
	/// Write uses.
	/// </summary>
	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		castellan = rd.ReadString();
		city_background = rd.ReadString();
		market = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(castellan);
		wd.Write(city_background);
		wd.Write(market);
	}

}

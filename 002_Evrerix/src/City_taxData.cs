/*
 * Holds one record of an id, an item id and a one-byte quality, read and written in that order.
 */
using System;

[Serializable]
public class City_taxData : DataBase
{
	public int id;
	public int itemId;
	public byte quality;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		itemId = rd.ReadInt();
		// quality is read as a single byte, and Write stores the byte field, so both sides use one
		// byte.
		quality = rd.ReadByte();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(itemId);
		wd.Write(quality);
	}

}

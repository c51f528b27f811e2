/*
 * A row of the player icon table, which PlayerIconVO.ParseXML copies field for field. Read and
 * Write keep one order.
 */
using System;

[Serializable]
public class Player_iconData : DataBase
{
	public int id;
	public int icon_id;
	public int type;
	public int data;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		icon_id = rd.ReadInt();
		type = rd.ReadInt();
		data = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(icon_id);
		wd.Write(type);
		wd.Write(data);
	}

}

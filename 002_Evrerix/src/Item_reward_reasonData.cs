/*
 * A table row of an id and an info key, the key resolved through LSTransfer.Get when info is first
 * read.
 */
using System;

[Serializable]
public class Item_reward_reasonData : DataBase
{
	public int id;
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		__info = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(__info);
	}

}

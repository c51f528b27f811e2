/*
 * A channel dungeon row. Read and Write move id, the description key, the name key and
 * sweep_out_put_id in that order. description and name look up their keys through LSTransfer.Get
 * on first read and keep the text until it is set.
 */
using System;

[Serializable]
public class Channel_dunData : DataBase
{
	public int id;
	public string __description; private string _description; public string description { get { if ( _description == null ) { _description = LSTransfer.Get(__description); } return _description; } set { _description = value; } }
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int sweep_out_put_id;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		__description = rd.ReadString();
		__name = rd.ReadString();
		sweep_out_put_id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(__description);
		wd.Write(__name);
		wd.Write(sweep_out_put_id);
	}

}

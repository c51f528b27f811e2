/*
 * Holds a skill header of four ints and a name key, read and written as id, key, then three ints.
 * name resolves the key through LSTransfer once and caches it.
 */
using System;

[Serializable]
public class Strategos_skillData : DataBase
{
	public int id;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int type;
	public int quality;
	public int iconid;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		__name = rd.ReadString();
		type = rd.ReadInt();
		quality = rd.ReadInt();
		iconid = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(__name);
		wd.Write(type);
		wd.Write(quality);
		wd.Write(iconid);
	}

}

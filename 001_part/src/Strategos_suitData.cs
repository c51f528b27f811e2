/*
 * Holds a suit bonus record of four ints, an unparsed attributes string and an info key. Read and
 * Write share one order, and info resolves its key lazily through LSTransfer.
 */
using System;

[Serializable]
public class Strategos_suitData : DataBase
{
	public int id;
	public string attributes;
	public int skills;
	public int suit_num;
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public int suit_id;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		attributes = rd.ReadString();
		skills = rd.ReadInt();
		suit_num = rd.ReadInt();
		__info = rd.ReadString();
		suit_id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(attributes);
		wd.Write(skills);
		wd.Write(suit_num);
		wd.Write(__info);
		wd.Write(suit_id);
	}

}

/*
 * Holds one star step of a strategos as eight ints and an info key, with star first and id last in
 * both Read and Write. info resolves __info through LSTransfer on the first get.
 */
using System;

[Serializable]
public class Strategos_starData : DataBase
{
	public int star;
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public int active_pos_numb;
	public int need_strategos_star;
	public int need_strategos_numb;
	public int embattle_max_numb;
	public int consume_id;
	public int strategos_id;
	public int id;

	public override void Read(ReadData rd)
	{
		star = rd.ReadInt();
		// The key sits between ints, so its zero terminator marks where active_pos_numb begins.
		__info = rd.ReadString();
		active_pos_numb = rd.ReadInt();
		need_strategos_star = rd.ReadInt();
		need_strategos_numb = rd.ReadInt();
		embattle_max_numb = rd.ReadInt();
		consume_id = rd.ReadInt();
		strategos_id = rd.ReadInt();
		id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(star);
		wd.Write(__info);
		wd.Write(active_pos_numb);
		wd.Write(need_strategos_star);
		wd.Write(need_strategos_numb);
		wd.Write(embattle_max_numb);
		wd.Write(consume_id);
		wd.Write(strategos_id);
		wd.Write(id);
	}

}

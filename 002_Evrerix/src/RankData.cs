/*
 * A row of the rank table. Read and Write handle the fields in one shared order, storing
 * description and info as keys.
 */
using System;

[Serializable]
public class RankData : DataBase
{
	public int id;
	/// <summary>
	/// The shown text is looked up through LSTransfer.Get on first read and then cached. A set
	/// value replaces it, while Write still saves the key in __description.
	/// </summary>
	public string __description; private string _description; public string description { get { if ( _description == null ) { _description = LSTransfer.Get(__description); } return _description; } set { _description = value; } }
	public int distance_id;
	public int icon_id;
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public int max_rank;
	public int min_rank;
	public int star;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		__description = rd.ReadString();
		distance_id = rd.ReadInt();
		icon_id = rd.ReadInt();
		__info = rd.ReadString();
		max_rank = rd.ReadInt();
		min_rank = rd.ReadInt();
		star = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(__description);
		wd.Write(distance_id);
		wd.Write(icon_id);
		wd.Write(__info);
		wd.Write(max_rank);
		wd.Write(min_rank);
		wd.Write(star);
	}

}

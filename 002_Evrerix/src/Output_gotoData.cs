/*
 * A row of the output_goto table, read and written field by field. OutputGoToManager groups these
 * rows by item_id, and OutputGoToVo splits an item's rows by type as an OutputGoToType.
 */
using System;

[Serializable]
public class Output_gotoData : DataBase
{
	public int id;
	public int best;
	public int function_id;
	public string function_name;
	public int icon_id;
	public int item_id;
	public int target_id;
	public string target_name;
	public int type;

	/// <summary>
	/// Read and Write must keep this same field order, or every field after a change is read from
	/// the wrong place.
	/// </summary>
	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		best = rd.ReadInt();
		function_id = rd.ReadInt();
		function_name = rd.ReadString();
		icon_id = rd.ReadInt();
		item_id = rd.ReadInt();
		target_id = rd.ReadInt();
		target_name = rd.ReadString();
		type = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(best);
		wd.Write(function_id);
		wd.Write(function_name);
		wd.Write(icon_id);
		wd.Write(item_id);
		wd.Write(target_id);
		wd.Write(target_name);
		wd.Write(type);
	}

}

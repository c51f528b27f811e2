/*
 * Holds a treasure record of two ints, two localized strings and a plain treasure_warn string,
 * read and written in one shared order. treasure_openTips and treasure_name resolve their keys
 * lazily.
 */
using System;

[Serializable]
public class Common_treasureData : DataBase
{
	public int id;
	public int output_id;
	public string __treasure_openTips; private string _treasure_openTips; public string treasure_openTips { get { if ( _treasure_openTips == null ) { _treasure_openTips = LSTransfer.Get(__treasure_openTips); } return _treasure_openTips; } set { _treasure_openTips = value; } }
	public string __treasure_name; private string _treasure_name; public string treasure_name { get { if ( _treasure_name == null ) { _treasure_name = LSTransfer.Get(__treasure_name); } return _treasure_name; } set { _treasure_name = value; } }
	/// <summary>
	/// No LSTransfer lookup is made for this text; it is kept as read.
	/// </summary>
	public string treasure_warn;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		output_id = rd.ReadInt();
		__treasure_openTips = rd.ReadString();
		__treasure_name = rd.ReadString();
		treasure_warn = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(output_id);
		// The raw keys are written, so text assigned through the properties is not serialized.
		wd.Write(__treasure_openTips);
		wd.Write(__treasure_name);
		wd.Write(treasure_warn);
	}

}

/*
 * Holds a relic record of six ints and six strings. Two of the strings, __title and __info, are
 * localization keys that title and info resolve lazily through LSTransfer. xyId, bubbleScale and
 * proportion are kept as raw strings with no parsing here. Read and Write share one field order.
 */
using System;

[Serializable]
public class RelicData : DataBase
{
	public string xyId;
	public int iconId;
	public string __title; private string _title; public string title { get { if ( _title == null ) { _title = LSTransfer.Get(__title); } return _title; } set { _title = value; } }
	public int id;
	public int level;
	public int cityGroupId;
	public int roleId;
	public string bubbleIcon;
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public string bubbleScale;
	public string proportion;
	public int missionId;

	public override void Read(ReadData rd)
	{
		// The six ints make 24 fixed bytes, and the six strings add their own variable lengths.
		xyId = rd.ReadString();
		iconId = rd.ReadInt();
		__title = rd.ReadString();
		id = rd.ReadInt();
		level = rd.ReadInt();
		cityGroupId = rd.ReadInt();
		roleId = rd.ReadInt();
		bubbleIcon = rd.ReadString();
		__info = rd.ReadString();
		bubbleScale = rd.ReadString();
		proportion = rd.ReadString();
		missionId = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(xyId);
		wd.Write(iconId);
		wd.Write(__title);
		wd.Write(id);
		wd.Write(level);
		wd.Write(cityGroupId);
		wd.Write(roleId);
		wd.Write(bubbleIcon);
		wd.Write(__info);
		wd.Write(bubbleScale);
		wd.Write(proportion);
		wd.Write(missionId);
	}

}

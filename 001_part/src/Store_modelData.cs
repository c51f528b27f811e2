/*
 * Holds a store definition of four ints, two unparsed strings, refreshConsumeIds and refreshTime,
 * and two localization keys, all serialized in one shared order. The title and info properties
 * look up __title and __info through LSTransfer once and cache the text.
 */
using System;

[Serializable]
public class Store_modelData : DataBase
{
	public int goodsCount;
	public int refreshLimitCount;
	public string __title; private string _title; public string title { get { if ( _title == null ) { _title = LSTransfer.Get(__title); } return _title; } set { _title = value; } }
	public string refreshConsumeIds;
	public int id;
	public string refreshTime;
	public int level;
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }

	public override void Read(ReadData rd)
	{
		goodsCount = rd.ReadInt();
		refreshLimitCount = rd.ReadInt();
		__title = rd.ReadString();
		refreshConsumeIds = rd.ReadString();
		id = rd.ReadInt();
		refreshTime = rd.ReadString();
		level = rd.ReadInt();
		__info = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(goodsCount);
		wd.Write(refreshLimitCount);
		wd.Write(__title);
		wd.Write(refreshConsumeIds);
		wd.Write(id);
		wd.Write(refreshTime);
		wd.Write(level);
		// The keys, not the resolved text, are written back.
		wd.Write(__info);
	}

}

/*
 * Pairs a localization key with an id; val resolves the key through LSTransfer once and caches the
 * text.
 */
using System;

[Serializable]
public class CommonData : DataBase
{
	public string __val; private string _val; public string val { get { if ( _val == null ) { _val = LSTransfer.Get(__val); } return _val; } set { _val = value; } }
	public int id;

	public override void Read(ReadData rd)
	{
		__val = rd.ReadString();
		id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(__val);
		wd.Write(id);
	}

}

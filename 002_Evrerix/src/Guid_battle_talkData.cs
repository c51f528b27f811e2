/*
 * A table row of an id and a talk key; talk resolves the key through LSTransfer.Get on first read.
 */
using System;

[Serializable]
public class Guid_battle_talkData : DataBase
{
	public int id;
	public string __talk; private string _talk; public string talk { get { if ( _talk == null ) { _talk = LSTransfer.Get(__talk); } return _talk; } set { _talk = value; } }

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		__talk = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(__talk);
	}

}

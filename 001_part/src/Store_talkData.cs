/*
 * Pairs a talk text key with an id; talk resolves the key through LSTransfer on the first get and
 * caches it.
 */
using System;

[Serializable]
public class Store_talkData : DataBase
{
	public string __talk; private string _talk; public string talk { get { if ( _talk == null ) { _talk = LSTransfer.Get(__talk); } return _talk; } set { _talk = value; } }
	public int id;

	public override void Read(ReadData rd)
	{
		__talk = rd.ReadString();
		id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(__talk);
		wd.Write(id);
	}

}

/*
 * Maps an id to a tip key; tip resolves the key through LSTransfer on first access and caches it.
 */
using System;

[Serializable]
public class ErrorCodeData : DataBase
{
	public string __tip; private string _tip; public string tip { get { if ( _tip == null ) { _tip = LSTransfer.Get(__tip); } return _tip; } set { _tip = value; } }
	public int id;

	public override void Read(ReadData rd)
	{
		__tip = rd.ReadString();
		id = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(__tip);
		wd.Write(id);
	}

}

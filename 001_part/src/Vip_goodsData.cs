/*
 * Holds an id, an output id and an info key; the info property resolves the key through LSTransfer
 * once and caches it.
 */
using System;

[Serializable]
public class Vip_goodsData : DataBase
{
	public int id;
	public int outputId;
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		outputId = rd.ReadInt();
		__info = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(outputId);
		wd.Write(__info);
	}

}

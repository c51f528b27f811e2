/*
 * Holds a scene text record of three layout strings kept unparsed, two ints, and title and info
 * keys resolved through LSTransfer on the first get. Read and Write use the same order, ending
 * with the two keys.
 */
using System;

[Serializable]
public class SceneplotData : DataBase
{
	public string contentSize;
	public string contentXY;
	public string titleXY;
	public int music;
	public int id;
	public string __title; private string _title; public string title { get { if ( _title == null ) { _title = LSTransfer.Get(__title); } return _title; } set { _title = value; } }
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }

	public override void Read(ReadData rd)
	{
		contentSize = rd.ReadString();
		contentXY = rd.ReadString();
		titleXY = rd.ReadString();
		music = rd.ReadInt();
		id = rd.ReadInt();
		// The keys are stored raw, and the text is fetched only when title or info is read.
		__title = rd.ReadString();
		__info = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(contentSize);
		wd.Write(contentXY);
		wd.Write(titleXY);
		wd.Write(music);
		wd.Write(id);
		wd.Write(__title);
		wd.Write(__info);
	}

}

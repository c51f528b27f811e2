/*
 * A fast-chat table row: Read and Write use the same fixed field order, and content turns the raw
 * __content key into text through LSTransfer on its first access, then caches it.
 */
using System;

[Serializable]
public class Fast_chatData : DataBase
{
	public int id;
	public int audioId;
	public string btnContent;
	public string __content; private string _content; public string content { get { if ( _content == null ) { _content = LSTransfer.Get(__content); } return _content; } set { _content = value; } }
	public string contentSelect;
	public string iconName;

	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		audioId = rd.ReadInt();
		btnContent = rd.ReadString();
		__content = rd.ReadString();
		contentSelect = rd.ReadString();
		iconName = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(audioId);
		wd.Write(btnContent);
		// The raw key is written here, not the resolved or assigned content.
		wd.Write(__content);
		wd.Write(contentSelect);
		wd.Write(iconName);
	}

}

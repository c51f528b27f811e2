/*
 * One row of the task table, read from and written to binary data in a fixed field order. info and
 * name hold keys that are resolved through LSTransfer on first get and then cached; a setter
 * replaces the cached text. jumpEvent is stored as an int.
 */
using System;

[Serializable]
public class TaskData : DataBase
{
	public int id;
	/// <summary>
	/// If LSTransfer.Get returns null, nothing is cached and the key is looked up again on every
	/// get.
	/// </summary>
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public MissionEvent jumpEvent;
	public int mission_icon;
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int rewardOutPutId;
	public int role_id;
	public int show_num;
	public string role_name;
	public int talkId;
	public int type;
	public int where;

	/// <summary>
	/// This order must match Write exactly, or every later field shifts.
	/// </summary>
	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		__info = rd.ReadString();
		jumpEvent = (MissionEvent)rd.ReadInt();
		mission_icon = rd.ReadInt();
		__name = rd.ReadString();
		rewardOutPutId = rd.ReadInt();
		role_id = rd.ReadInt();
		show_num = rd.ReadInt();
		role_name = rd.ReadString();
		talkId = rd.ReadInt();
		type = rd.ReadInt();
		where = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(__info);
		wd.Write((int)jumpEvent);
		wd.Write(mission_icon);
		wd.Write(__name);
		wd.Write(rewardOutPutId);
		wd.Write(role_id);
		wd.Write(show_num);
		wd.Write(role_name);
		wd.Write(talkId);
		wd.Write(type);
		wd.Write(where);
	}

}

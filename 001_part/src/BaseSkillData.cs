/*
 * Holds a skill record whose info and name are stored as localization keys, __info and __name, and
 * resolved through LSTransfer on the first get of each property. Read and Write walk the same
 * eight fields in one order. Write emits the raw keys, not the resolved text.
 */
using System;

[Serializable]
public class BaseSkillData : DataBase
{
	/// <summary>
	/// The getter caches the lookup, and setting info to null makes the next get look up __info
	/// again.
	/// </summary>
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int skillicon;
	public int outRelease;
	public int triggerType;
	public int id;
	public string target;
	public string effects;

	public override void Read(ReadData rd)
	{
		__info = rd.ReadString();
		__name = rd.ReadString();
		skillicon = rd.ReadInt();
		outRelease = rd.ReadInt();
		triggerType = rd.ReadInt();
		id = rd.ReadInt();
		target = rd.ReadString();
		effects = rd.ReadString();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(__info);
		wd.Write(__name);
		wd.Write(skillicon);
		wd.Write(outRelease);
		wd.Write(triggerType);
		wd.Write(id);
		wd.Write(target);
		wd.Write(effects);
	}

}

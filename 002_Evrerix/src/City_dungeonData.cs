/*
 * Holds one city dungeon record and moves it to and from a binary stream in one fixed order. The
 * info and name are kept as raw keys and turned into display text on first read.
 */
using System;

[Serializable]
public class City_dungeonData : DataBase
{
	public int id;
	public int boss;
	public int city;
	public string enemies;
	public string icon;
	/// <summary>
	/// The looked-up text is cached; setting info replaces only the cached text, and __info is what
	/// Write stores.
	/// </summary>
	public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
	public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
	public int ration;

	/// <summary>
	/// The strings come back only by position, so any change to this order must also be made in
	/// Write.
	/// </summary>
	public override void Read(ReadData rd)
	{
		id = rd.ReadInt();
		boss = rd.ReadInt();
		city = rd.ReadInt();
		enemies = rd.ReadString();
		icon = rd.ReadString();
		__info = rd.ReadString();
		__name = rd.ReadString();
		ration = rd.ReadInt();
	}

	public override void Write(WriteData wd)
	{
		wd.Write(id);
		wd.Write(boss);
		wd.Write(city);
		wd.Write(enemies);
		wd.Write(icon);
		wd.Write(__info);
		wd.Write(__name);
		wd.Write(ration);
	}

}

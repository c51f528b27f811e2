using System;

/// <summary>
/// An enemy of a fort or a city dungeon (table CruciataEnemy), as its card and tip show it.
/// </summary>
[Serializable]
public class CruciataEnemyData : DataBase
{
    public int id;
    public int iconId;
    public string __info; private string _info; public string info { get { if ( _info == null ) { _info = LSTransfer.Get(__info); } return _info; } set { _info = value; } }
    public string __name; private string _name; public string name { get { if ( _name == null ) { _name = LSTransfer.Get(__name); } return _name; } set { _name = value; } }
    public int quality;
    public int star;

    public override void Read(ReadData rd)
    {
        id = rd.ReadInt();
        iconId = rd.ReadInt();
        __info = rd.ReadString();
        __name = rd.ReadString();
        quality = rd.ReadInt();
        star = rd.ReadInt();
    }

    public override void Write(WriteData wd)
    {
        wd.Write(id);
        wd.Write(iconId);
        wd.Write(__info);
        wd.Write(__name);
        wd.Write(quality);
        wd.Write(star);
    }
}

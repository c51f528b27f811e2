using System;

/// <summary>
/// One line of a dialogue (table dialogue, a talk's lines by talk_id in id order): who speaks, on which side, with
/// what picture, sound and background.
/// </summary>
[Serializable]
public class DialogueData : DataBase
{
    public int id;
    public int talk_id;
    public int audio;
    public int dialogue_type;
    public int bg_id;
    public string __content; private string _content; public string content { get { if ( _content == null ) { _content = LSTransfer.Get(__content); } return _content; } set { _content = value; } }
    public int icon_id;
    public string resource_id;
    public int role_id;
    public int side;

    public override void Read(ReadData rd)
    {
        id = rd.ReadInt();
        talk_id = rd.ReadInt();
        audio = rd.ReadInt();
        dialogue_type = rd.ReadInt();
        bg_id = rd.ReadInt();
        __content = rd.ReadString();
        icon_id = rd.ReadInt();
        resource_id = rd.ReadString();
        role_id = rd.ReadInt();
        side = rd.ReadInt();
    }

    public override void Write(WriteData wd)
    {
        wd.Write(id);
        wd.Write(talk_id);
        wd.Write(audio);
        wd.Write(dialogue_type);
        wd.Write(bg_id);
        wd.Write(__content);
        wd.Write(icon_id);
        wd.Write(resource_id);
        wd.Write(role_id);
        wd.Write(side);
    }
}

/*
 * A city dialogue line row. Read and Write keep the same field order (id, raw content, dialogueid,
 * index, libid), so a written row reads back unchanged.
 */
using System;

namespace Assets.Scripts.Game
{
    [Serializable]
    public class City_dialogueData : DataBase
    {
    	public int id;
    	/// <summary>
    	/// content is looked up from the raw __content through LSTransfer.Get on first get and
    	/// cached. A null result is looked up again on each get. Setting content changes only the
    	/// cache, and Write stores the raw __content, not the looked-up text.
    	/// </summary>
    	public string __content; private string _content; public string content { get { if ( _content == null ) { _content = LSTransfer.Get(__content); } return _content; } set { _content = value; } }
    	public int dialogueid;
    	public int index;
    	public int libid;

    	public override void Read(ReadData rd)
    	{
    		id = rd.ReadInt();
    		__content = rd.ReadString();
    		dialogueid = rd.ReadInt();
    		index = rd.ReadInt();
    		libid = rd.ReadInt();
    	}

    	public override void Write(WriteData wd)
    	{
    		wd.Write(id);
    		wd.Write(__content);
    		wd.Write(dialogueid);
    		wd.Write(index);
    		wd.Write(libid);
    	}

    }
}

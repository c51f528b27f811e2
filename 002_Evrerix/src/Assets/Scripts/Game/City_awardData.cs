/*
 * A city award row. Read and Write take the fields in the same order (id, awards, cityid), so a
 * row written by Write reads back field for field through Read.
 */
using System;

namespace Assets.Scripts.Game
{
    [Serializable]
    public class City_awardData : DataBase
    {
    	public int id;
    	public string awards;
    	public int cityid;

    	public override void Read(ReadData rd)
    	{
    		id = rd.ReadInt();
    		awards = rd.ReadString();
    		cityid = rd.ReadInt();
    	}

    	public override void Write(WriteData wd)
    	{
    		wd.Write(id);
    		wd.Write(awards);
    		wd.Write(cityid);
    	}

    }
}

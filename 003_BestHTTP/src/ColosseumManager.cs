/*
 * Loads the colosseum config table into a dictionary of ColosseumVo keyed by id, together with run
 * counters that callers set directly.
 */
using System.Collections.Generic;
public class ColosseumManager : IDispose
{
    private Dictionary<int, ColosseumVo> ColosseumDictionary;

    public ColosseumFightResult fightResult = new ColosseumFightResult();

    public ColosseumManager()
    {
    }

    public int Times
    {
        get;
        set;
    }

    public int FreeTimes
    {
        get;
        set;
    }

    public float CdTimes
    {
        get;
        set;
    }

    public int OutPutId
    {
        get;
        set;
    }

    /// <summary>
    /// The null check makes the load happen only once. Later calls keep the already-built
    /// dictionary.
    /// </summary>
    public override void Initialize()
    {
        if (ColosseumDictionary == null)
        {
            ColosseumDictionary = new Dictionary<int, ColosseumVo>();
            InitData();
        }
    }

    private void InitData()
    {
        Dictionary<int, object> dics = (Dictionary<int, object>)DATA.GetItemsByFilename("colosseum");
        Dictionary<int, object>.Enumerator it = dics.GetEnumerator();

        while (it.MoveNext())
        {
            ColosseumData data = (ColosseumData)it.Current.Value;

            ColosseumVo vo = new ColosseumVo();
            vo.ParseXML(data);

            // Two rows with the same id make Add throw ArgumentException.
            ColosseumDictionary.Add(vo.Id, vo);
        }
    }
}

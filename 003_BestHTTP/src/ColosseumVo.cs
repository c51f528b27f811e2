/*
 * Holds one colosseum config row copied from its table data.
 */
using UnityEngine;

public class ColosseumVo
{
    public ColosseumVo()
    {
    }

    public int Id
    {
        get;
        set;
    }

    public int Battles
    {
        get;
        set;
    }

    public int Level
    {
        get;
        set;
    }

    public int outTips
    {
        get;
        set;
    }

    public string Output_id
    {
        get;
        set;
    }

    public string Wave_number
    {
        get;
        set;
    }

    /// <summary>
    /// Copies each field from the table row. The row's tips value goes into outTips, and output_id
    /// and wave_number are kept as unparsed strings.
    /// </summary>
    public void ParseXML(ColosseumData vo)
    {
        this.Id = vo.id;
        this.Battles = vo.battles;
        this.Level = vo.level;
        this.outTips = vo.tips;
        this.Output_id = vo.output_id;
        this.Wave_number = vo.wave_number;
    }
}

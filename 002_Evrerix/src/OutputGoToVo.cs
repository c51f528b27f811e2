using System.Collections.Generic;

/// <summary>
/// Where an item can be got: its rows of the output_goto table, grouped by their kind (OutputGoToType).
/// </summary>
public class OutputGoToVo
{
    private readonly List<Output_gotoData> rows = new List<Output_gotoData>();

    public void Add(Output_gotoData row)
    {
        rows.Add(row);
    }

    /// <summary>The kinds of place, each once, in the order of the rows.</summary>
    public List<OutputGoToType> GetGoToType()
    {
        List<OutputGoToType> types = new List<OutputGoToType>();
        foreach (Output_gotoData row in rows)
            if (!types.Contains((OutputGoToType)row.type))
                types.Add((OutputGoToType)row.type);
        return types;
    }

    public List<Output_gotoData> GetGoToTypeList(OutputGoToType type)
    {
        return rows.FindAll(r => r.type == (int)type);
    }
}

using System.Collections.Generic;

/// <summary>
/// The outputs (rewards) by id, and the totals the last battle and the last conquest gave. An output's entries
/// come from the output table rows of that output id.
/// </summary>
public class OutPutDataManager : IDispose
{
    public OutputTotalVO OutputTotal = new OutputTotalVO();
    public OutputTotalVO ConquestTotal = new OutputTotalVO();
    private readonly Dictionary<string, OutputDataVO> outputs = new Dictionary<string, OutputDataVO>();

    /// <summary>The entries of the output, or an output with none.</summary>
    public OutputDataVO GetNewOutPut(string outputId)
    {
        OutputDataVO vo;
        if (outputId != null && outputs.TryGetValue(outputId, out vo))
            return vo;
        return new OutputDataVO();
    }

    public void SetOutput(string outputId, OutputDataVO vo)
    {
        outputs[outputId] = vo;
    }

    public override void Dispose(bool gc = false)
    {
        outputs.Clear();
        OutputTotal = new OutputTotalVO();
        ConquestTotal = new OutputTotalVO();
    }
}

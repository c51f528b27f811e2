using System.Collections.Generic;

/// <summary>
/// What an output (a reward id) gives: its entries.
/// </summary>
public class OutputDataVO
{
    public List<OutputDataBaseVO> NewOwnLists = new List<OutputDataBaseVO>();
}

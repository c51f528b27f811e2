/// <summary>
/// The result panel after the big map's corps fights (strife, expedition, raids and the like); it
/// shows and closes as the simple result does.
/// </summary>
public class BigMapCorpResultController : SimplyResult
{
}

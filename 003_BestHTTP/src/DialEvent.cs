/// <summary>
/// Five dial event identifiers, numbered 0 to 4 in declared order.
/// </summary>
public enum DialEvent
{
	de_GC_LOSER_DIAL,
	de_GC_LOSER_TURN,
	de_GC_RICH_DIAL,
	de_GC_RICH_TURN,
    de_RICH_REPLACE_DIAL,
}

/// <summary>
/// Six colosseum event identifiers, numbered 0 to 5; INFO_UPDATE is last.
/// </summary>
public enum ColosseumEvent
{
	cs_GC_COLOSSEUM_SYSTEM,
	cs_GC_COLOSSEUM_DUN,
	cs_GC_COLOSSEUM_BUFF,
	cs_GC_NOTICE,
	cs_GC_COLOSSEUM_DUN_RESULT,
	INFO_UPDATE,
}


/// <summary>
/// Whether a reward can be claimed (KLQ) or was claimed (YLQ).
/// </summary>
public enum State
{
    None = 0,
    KLQ = 1,
    YLQ = 2,
}

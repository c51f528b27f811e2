/// <summary>
/// Two cost currencies: Gold is 0, the default, and Diamond is 1.
/// </summary>
public enum CostType
{
    Gold,
    Diamond
}

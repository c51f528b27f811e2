
/// <summary>
/// Item kinds shown apart in the VIP shop.
/// </summary>
public enum ItemTypeEnum
{
    RuneType = 14,
}

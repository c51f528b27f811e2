
/// <summary>
/// A friend of the player, as the friend list shows him.
/// </summary>
public class FriendItemData
{
    public int Icon;
    public int Level;
    public int OnLineState;
    public long PlayerId;
    public string PlayerName;
    public int Potency;
    public int VipLevel;
}

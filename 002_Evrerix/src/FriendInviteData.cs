
/// <summary>
/// A friend request: who sent it.
/// </summary>
public class FriendInviteData
{
    public int Icon;
    public long PlayerId;
    public string PlayerName;
}

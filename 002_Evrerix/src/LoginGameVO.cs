
/// <summary>
/// The player's role on the server he logged into.
/// </summary>
public class LoginGameVO
{
    public class PlayerRole
    {
        public long playerId;
        public string playerName;
    }

    public PlayerRole Role = new PlayerRole();
}

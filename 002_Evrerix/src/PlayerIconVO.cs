/// <summary>
/// A head icon the player can pick: type 1 is free, type 2 needs the level in Data (tens), type 3
/// the VIP level in Data.
/// </summary>
public class PlayerIconVO
{
    public int Id;
    public int IconId;
    public int Type;
    public int Data;

    public PlayerIconVO ParseXML(Player_iconData data)
    {
        Id = data.id;
        IconId = data.icon_id;
        Type = data.type;
        Data = data.data;
        return this;
    }
}

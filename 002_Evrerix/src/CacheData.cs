using Civil.Data.Scene;

/// <summary>
/// The battle data a player keeps until the battle's scene takes it (the general's and the cards' first messages):
/// a player's data seen as that cache, reading and writing the player's own fields.
/// </summary>
public class CacheData
{
    private readonly PlayerVO player;

    private CacheData(PlayerVO player)
    {
        this.player = player;
    }

    public object initGeneralData
    {
        get { return player.initGeneralData; }
        set { player.initGeneralData = value; }
    }

    public object initCardsData
    {
        get { return player.initCardsData; }
        set { player.initCardsData = value; }
    }

    public static implicit operator CacheData(PlayerVO player)
    {
        return new CacheData(player);
    }
}

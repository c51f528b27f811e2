
/// <summary>
/// The state of a card for the player: owned, can be drawn, can be made from fragments, gone, can advance.
/// </summary>
public static class CardState
{
    public const int Owned = 1;
    public const int CanDraw = 2;
    public const int FragmentCanMake = 3;
    public const int Gone = 4;
    // CardVO.State()'s value for an owned card with the pieces to raise it
    public const int CARD_STATE_ADVANCE = 3;
}

/// <summary>
/// The rank effect shown when the player enters a new rank: plays the state at index, like a treasure model.
/// </summary>
public class DistanceInToModel : TreasureWindowModel
{
    public void PlayAinmationState(int state)
    {
        PlayAnimationState(state);
    }
}

/// <summary>
/// Something dragged out of the battle bar (a card, a skill) that can tell whether it has left its
/// area, which means it is to be used.
/// </summary>
public interface ICheckOutArea
{
    bool CheckOutArea();
}

/// <summary>
/// A lineup card that can be dragged off its slot; disabled while the slot is locked.
/// </summary>
public class GameDragDropItem : UIDragDropItem
{
}


/// <summary>
/// A dialog of the stack, over the window it was opened from.
/// </summary>
public class DomamolDialogBase : WindowBase
{
}

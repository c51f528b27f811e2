
/// <summary>
/// A full window of the stack.
/// </summary>
public class JallavanDialogBase : WindowBase
{
    /// <summary>Set by a window once its opening work is done.</summary>
    public bool isAfterComplete;

    /// <summary>Marks the window's opening work as done.</summary>
    protected void AfterComplete()
    {
        isAfterComplete = true;
    }
}


/// <summary>
/// A model or data manager of the game: Initialize fills it, Dispose(gc) clears it.
/// </summary>
public abstract class IDispose
{
    public virtual void Initialize()
    {
    }

    public virtual void Dispose(bool gc = false)
    {
    }
}

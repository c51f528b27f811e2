
/// <summary>
/// The stores: which one is open.
/// </summary>
public class StoreBaseVO : IDispose
{
    public enum StoreType
    {
        Store = 1,
        Gang = 2,
        Conquest = 3,
        Colosseum = 4,
    }

    public StoreType CurrentType = StoreType.Store;

    /// <summary>The goods of the open store.</summary>
    public StoreVO CurrentStore = new StoreVO();

    public override void Dispose(bool gc = false)
    {
        CurrentType = StoreType.Store;
        CurrentStore = new StoreVO();
    }
}

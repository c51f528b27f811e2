
/// <summary>
/// The homestead: whether its shop should open when the player gets there.
/// </summary>
public class HouseDataManager : IDispose
{
    public bool OpenShop;

    public override void Dispose(bool gc = false)
    {
        OpenShop = false;
    }
}

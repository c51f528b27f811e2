using System.Collections.Generic;

/// <summary>
/// The dungeon collection: the entries' fixed data and their state from the server.
/// </summary>
public class FuBenCollectManager : IDispose
{
    public List<FuBenItem> FuBenDataList = new List<FuBenItem>();
    public List<FuBenLocalItem> FuBenLocalList = new List<FuBenLocalItem>();

    public override void Dispose(bool gc = false)
    {
        FuBenDataList.Clear();
    }
}

using System.Collections.Generic;

/// <summary>
/// The pyramid: its tiles, chests, boxes and map settings, by id.
/// </summary>
public class PyramidDataManager : IDispose
{
    public Dictionary<int, PyramidVO> PyramidDic = new Dictionary<int, PyramidVO>();
    public Dictionary<int, PyramidChestVo> PyramidChestDic = new Dictionary<int, PyramidChestVo>();
    public Dictionary<int, BoxItem> BoxDic = new Dictionary<int, BoxItem>();
    public Dictionary<int, PyramidMapVo> PyramidMapDic = new Dictionary<int, PyramidMapVo>();

    public override void Dispose(bool gc = false)
    {
        PyramidDic.Clear();
        PyramidChestDic.Clear();
        BoxDic.Clear();
        PyramidMapDic.Clear();
    }
}

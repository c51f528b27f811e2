using System.Collections.Generic;
using Civil.Data.BigSail;

/// <summary>
/// The player's big sail: its cities, fight counts, the last fight and its result.
/// </summary>
public class BigSailVO : IDispose
{
    public int leftCount;
    public int maxCount;
    public int curBuyCount;
    public int MaxConquer;
    public int lastFightId;
    public int selectFortId;
    public bool enterFight;
    public bool firstShowTip = true;
    public bool GotCountInfo;
    public bool GotFightResult;
    public BigSailFightResult fightResult;
    private readonly Dictionary<int, BigSailCityVO> cities = new Dictionary<int, BigSailCityVO>();

    public BigSailCityVO CityInfo(int cityId)
    {
        BigSailCityVO vo;
        return cities.TryGetValue(cityId, out vo) ? vo : null;
    }

    public void SetCity(int cityId, BigSailCityVO vo)
    {
        cities[cityId] = vo;
    }

    /// <summary>The cities by where they lie.</summary>
    public Dictionary<int, BigSailCityVO> GetLocCityDic()
    {
        Dictionary<int, BigSailCityVO> byLoc = new Dictionary<int, BigSailCityVO>();
        foreach (BigSailCityVO vo in cities.Values)
            byLoc[vo.locId] = vo;
        return byLoc;
    }

    /// <summary>Whether the city was passed (its state says conquered).</summary>
    public bool isPass(int cityId)
    {
        BigSailCityVO vo = CityInfo(cityId);
        return vo != null && vo.state > 0;
    }

    public override void Dispose(bool gc = false)
    {
        cities.Clear();
        fightResult = null;
        GotFightResult = false;
    }
}

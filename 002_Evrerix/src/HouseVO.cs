using System.Collections.Generic;

/// <summary>
/// The homestead's lands: when each plant ripens (server time, ms); one that has ripened can be harvested.
/// </summary>
public class HouseVO : IDispose
{
    public Dictionary<int, long> RipeTimes = new Dictionary<int, long>();

    public bool CanGetPlant()
    {
        long now = TimeManager.Instance.serverTimeNow;
        foreach (long ripe in RipeTimes.Values)
            if (ripe > 0 && ripe <= now)
                return true;
        return false;
    }

    public override void Dispose(bool gc = false)
    {
        RipeTimes.Clear();
    }
}

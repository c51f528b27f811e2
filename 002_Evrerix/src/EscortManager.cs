using System.Collections.Generic;

/// <summary>
/// The escort system: its settings, the missions on offer and the player's counts.
/// </summary>
public class EscortManager : IDispose
{
    public Dictionary<int, EscortVo> EscortData = new Dictionary<int, EscortVo>();
    public Dictionary<int, Escort> EscortDic = new Dictionary<int, Escort>();
    public int userTimes;
    public int freeTimes;
    public int cdTimes;

    public override void Dispose(bool gc = false)
    {
        EscortData.Clear();
        EscortDic.Clear();
        userTimes = freeTimes = cdTimes = 0;
    }
}

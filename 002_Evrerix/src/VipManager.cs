using System.Collections.Generic;

/// <summary>
/// The player's VIP level and the VIP levels whose reward he can still get.
/// </summary>
public class VipManager : IDispose
{
    public int CurrentVipLevel;
    public List<int> CanGetRewardVips = new List<int>();

    public override void Dispose(bool gc = false)
    {
        CurrentVipLevel = 0;
        CanGetRewardVips.Clear();
    }
}

using System.Collections.Generic;

/// <summary>
/// The ways a puppet of the battle is being steered; Del drops one.
/// </summary>
public class ControlState
{
    private readonly List<ControlMode> modes = new List<ControlMode>();

    public void Add(ControlMode mode)
    {
        if (!modes.Contains(mode))
            modes.Add(mode);
    }

    public void Del(ControlMode mode)
    {
        modes.Remove(mode);
    }

    public bool Has(ControlMode mode)
    {
        return modes.Contains(mode);
    }
}

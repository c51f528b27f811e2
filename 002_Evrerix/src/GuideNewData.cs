using System.Collections.Generic;

/// <summary>
/// The new-player guide: its steps by id (from the guide's XML), the steps done, and whether a step runs now.
/// A finished step is told to the server.
/// </summary>
public class GuideNewData : IDispose
{
    public Dictionary<int, GuideNewXmlData> XmlData = new Dictionary<int, GuideNewXmlData>();
    private readonly HashSet<int> finished = new HashSet<int>();

    public bool IsDoing { get; set; }

    public bool IsFinishStep(int step)
    {
        return finished.Contains(step);
    }

    public void SendFinishGuide(int step)
    {
        finished.Add(step);
        IsDoing = false;
        NetService.Send(new C2022_CG_NEWGUID_SAVE_8020 { guideId = step });
    }

    public override void Dispose(bool gc = false)
    {
        finished.Clear();
        IsDoing = false;
    }
}

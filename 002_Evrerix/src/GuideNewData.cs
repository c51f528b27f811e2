using System.Collections.Generic;
using System.Security;

/// <summary>
/// The new-player guide: its steps by id (from the guide's XML, Config/guide.xml: a guide node's "text", "rects"
/// and "audio"; nodes with no text are the battle guide's alone), the steps done (from the server's progress
/// answer and each accepted save), and whether a step runs now. A finished step is told to the server. Init registers the guide's answers
/// once, from GameMain.
/// </summary>
public class GuideNewData : IDispose
{
    public Dictionary<int, GuideNewXmlData> XmlData = new Dictionary<int, GuideNewXmlData>();
    private readonly HashSet<int> finished = new HashSet<int>();

    public bool IsDoing { get; set; }

    public static void Init()
    {
        NetService.Add(C2022_GC_NEWGUID_REQUEST.CmdKey, m =>
        {
            foreach (listNewGuide step in ((C2022_GC_NEWGUID_REQUEST)m).guideList)
                GlobalData.GuideNewData.finished.Add(step.guideId);
        });
        // a step is done once its save is accepted; a refused one shows its refusal and stays to be done
        NetService.Add(C2022_GC_NEWGUID_SAVE.CmdKey, m =>
        {
            C2022_GC_NEWGUID_SAVE msg = (C2022_GC_NEWGUID_SAVE)m;
            if (!ErrorInfo.Refused(msg.status))
                GlobalData.GuideNewData.finished.Add(msg.guideId);
        });
    }

    public override void Initialize()
    {
        XmlData.Clear();
        if (ResourceLoader.LoadText(ResPath.ConfigPath + "/guide.xml") == null)
            return;
        SecurityElement root = GameTool.LoadXmlFile(ResPath.ConfigPath + "/guide.xml");
        if (root.Children == null)
            return;
        foreach (SecurityElement node in root.Children)
        {
            if (node.Attribute("text") == null)
                continue;
            XmlData[int.Parse(node.Attribute("id"))] = new GuideNewXmlData
            {
                guideText = node.Attribute("text"),
                guideRects = node.Attribute("rects") ?? string.Empty,
                guideAudio = node.Attribute("audio") == null ? 0 : int.Parse(node.Attribute("audio")),
            };
        }
    }

    public bool IsFinishStep(int step)
    {
        return finished.Contains(step);
    }

    public void SendFinishGuide(int step)
    {
        IsDoing = false;
        NetService.Send(new C2022_CG_NEWGUID_SAVE_8020 { guideId = step });
    }

    public override void Dispose(bool gc = false)
    {
        finished.Clear();
        IsDoing = false;
    }
}

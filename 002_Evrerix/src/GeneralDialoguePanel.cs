using System.Collections.Generic;

/// <summary>
/// A general's talk: SetData shows the first line of the talk (the dialogue table's lines of that talk id); each tap
/// (on the mask) shows the next; after the last the server is told the main mission's talk is done and the window closes.
/// </summary>
public class GeneralDialoguePanel : JallavanDialogBase
{
    public int dialogueId;
    private List<DialogueData> lines = new List<DialogueData>();
    private int index;

    protected override void Initialize()
    {
        base.Initialize();
        OnClick += go => Next();
    }

    public void SetData(int id)
    {
        dialogueId = id;
        lines = GlobalData.MissionDataMng.GetDialogueById(id);
        index = 0;
        ShowLine();
    }

    private void ShowLine()
    {
        UILabel content = Find("Label_Content") as UILabel;
        if (content != null && index < lines.Count)
            content.text = lines[index].content;
    }

    private void Next()
    {
        index++;
        if (index < lines.Count)
        {
            ShowLine();
            return;
        }
        TaskData mission = GlobalData.MissionDataMng.GetMainMission();
        if (mission != null)
            MissionModel.Instance.CG_MISSION_TALK(dialogueId, mission.id);
        Close();
    }
}

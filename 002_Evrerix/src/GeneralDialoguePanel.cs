/// <summary>
/// A general's line of dialogue: SetData shows the dialogue row's text; a tap closes it.
/// </summary>
public class GeneralDialoguePanel : JallavanDialogBase
{
    public int dialogueId;

    public void SetData(int id)
    {
        dialogueId = id;
        DialogueData data = DATA.GetItemInFileById("dialogue", id) as DialogueData;
        UILabel content = Find("Label_Content") as UILabel;
        if (content != null && data != null)
            content.text = data.content;
        UIEventListener.Get(gameObject).onClick = go => Close();
    }
}

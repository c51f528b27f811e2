
/// <summary>
/// One line of a dialogue: who speaks, on which side, with what picture, sound and background.
/// </summary>
public class DialogueData
{
    public int audio;
    public int dialogue_type;
    public int bg_id;
    public string content;
    public int icon_id;
    public string resource_id;
    public int role_id;
    public int side;
}

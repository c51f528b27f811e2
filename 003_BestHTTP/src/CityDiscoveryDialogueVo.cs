/*
 * Read-only record of one city dialogue line: library, dialogue group, position and text, copied
 * from a city_dialogue row.
 */
using Assets.Scripts.Game;
using System;

public class CityDiscoveryDialogueVo
{
    private int libid;
    private int dialogueId;
    private int index;
    private string content;

    public CityDiscoveryDialogueVo()
    {
    }

    public int LibId { get { return this.libid; } }

    public int DialogueId { get { return this.dialogueId; } }

    public int Index { get { return this.index; } }

    public string Content { get { return this.content; } }

    /// <summary>
    /// Copies the row's fields; the manager groups these records by LibId and DialogueId.
    /// </summary>
    public void ParseXML(City_dialogueData data)
    {
        this.libid = data.libid;
        this.dialogueId = data.dialogueid;
        this.index = data.index;
        this.content = data.content;
    }
}

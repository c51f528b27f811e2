/*
 * Connector between two card slots, refreshed when it is enabled or when UpdateLine is called. If
 * both endpoint sprites match and neither is "empty", it lights the line with a coloured effect
 * and broadcasts the add event with Line and a colour name. Otherwise it dims the line, hides the
 * effect and broadcasts the cancel event with the number parsed from the object name. Pressing and
 * releasing broadcast the click and close events.
 */
using UnityEngine;

public class CardSystemLineManager : MonoBehaviour
{
    /// <summary>
    /// Sent with the click and add events; the cancel event uses the number parsed from the name
    /// instead.
    /// </summary>
    public int Line = 0;
    private int line;

    public UISprite left;
    public UISprite right;
    private UISprite lineSprite;

    private GameObject effectObj;
    private UISpriteAnimation spriteAnimation;

    void Awake()
    {
        lineSprite = transform.Find("Sprite_Line").GetComponent<UISprite>();
        spriteAnimation = transform.Find("Sprite_Effect").GetComponent<UISpriteAnimation>();
        // The object name must be "prefix_number"; without an underscore or a number, Awake
        // throws. It is read here, before the first OnEnable sends it.
        line = System.Convert.ToInt32(name.Split('_')[1]);
    }

    void OnEnable()
    {
        UpdateLine();
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            Messenger.Broadcast<int>(CardSystemEvent.CardSystem_Line_Click.ToString(), Line);
        }
        else
        {
            Messenger.Broadcast(CardSystemEvent.CardSystem_Line_Close_Click.ToString());
        }
    }

    public void UpdateLine()
    {
        string effectName = string.Empty;

        // Removes any effect object left from the previous refresh before the state is decided
        // again.
        if (effectObj != null)
        {
            Object.Destroy(effectObj);
        }

        // Only matching, non-"empty" endpoints qualify; two "empty" endpoints or any mismatch go
        // to the else branch.
        if (left.spriteName.Equals(right.spriteName) && (!left.spriteName.Equals("empty")) && (!right.spriteName.Equals("empty")))
        {
            string colorName = string.Empty;

            lineSprite.spriteName = "kapai-buzheng022";

            // Maps the four known endpoint sprites to a colour name and an effect prefix; any
            // other matching sprite leaves both as empty strings.
            if (left.spriteName.Equals("d_blue"))
            {
                colorName = "Blue";
                effectName = "Effect_lanse";
            }
            else if (left.spriteName.Equals("d_green"))
            {
                colorName = "Green";
                effectName = "Effect_lvse";
            }
            else if (left.spriteName.Equals("d_orange"))
            {
                colorName = "Orange";
                effectName = "Effect_chengse";
            }
            else if (left.spriteName.Equals("d_purple"))
            {
                colorName = "Purple";
                effectName = "Effect_zise";
            }

            lineSprite.spriteName = left.spriteName;
            // The effect animation takes its frames from the chosen prefix and is shown only in
            // this branch.
            spriteAnimation.namePrefix = effectName;
            spriteAnimation.gameObject.SetActive(true);
            Messenger.Broadcast(CardSystemEvent.CardSystem_AddLineValue_Event.ToString(), Line, colorName);

        }
        else
        {
            lineSprite.spriteName = "kapai-buzheng023";
            spriteAnimation.gameObject.SetActive(false);
            Messenger.Broadcast<int>(CardSystemEvent.CardSystem_CanceLineValue_Event.ToString(), line);
        }
    }
}

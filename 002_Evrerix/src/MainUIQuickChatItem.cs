/*
 * Shows a single quick-chat bubble. Initialize caches the icon sprite, its sprite animation and
 * the label under the "whole" child, and must run before SetData. SetData reads the fast-chat row
 * for the given id, plays its audio if one is set, and parses the row's icon name into an
 * animation prefix and frame rate. It then fills the label, mirrors it for a right-hand bubble,
 * and destroys the whole object 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;
//==========================================================================================
public class MainUIQuickChatItem : WindowControl
{
    GameObject whole;
    UISprite icon;
    UISpriteAnimation spriteAnimation;
    UILabel label;

    //==========================================================================================
    public override void Initialize()
    {
        whole = transform.Find("whole").gameObject;
        icon = whole.transform.Find("Icon").GetComponent<UISprite>();
        label = whole.transform.Find("Label").GetComponent<UILabel>();
        spriteAnimation = icon.GetComponent<UISpriteAnimation>();
    }

    //==========================================================================================
    public void SetData(bool isleft, int modelId)
    {
        Fast_chatData data = ChatVO.GetFastData(modelId);

        #region 推送音频消息
        // With audioId 0 no sound plays; otherwise the sound plays even if the icon name below
        // turns out empty or malformed.
        if (data.audioId != 0)
        {
            AudioPlayer.instance.PlayAudio(data.audioId.ToString());
        }
        #endregion
        string iconName = data.iconName;
        if (string.IsNullOrEmpty(iconName))
            return;

        string prefix = string.Empty;
        int fps = 0;

        try
        {
            // The icon name is read as three ';'-separated fields: sprite prefix, a '-'-separated
            // middle field, and an integer frame rate. For example, "face_;1-8;12" gives prefix
            // "face_" and fps 12. Fewer than three fields or a non-integer third field throws and
            // is caught below.
            var temp = iconName.Split(new char[] { ';' });
            prefix = temp[0];
            var strs = temp[1].Split(new char[] { '-' });
            fps = int.Parse(temp[2]);
        }
        catch (System.Exception)
        {
            Debug.LogError("iconName wrong in fast_chat table, " + iconName);
            return;
        }

        // Clearing the sprite name lets the animation set frames from the new prefix.
        icon.spriteName = string.Empty;
        spriteAnimation = icon.GetComponent<UISpriteAnimation>();
        spriteAnimation.namePrefix = prefix;

        spriteAnimation.framesPerSecond = fps;

        label.text = data.content;
        if (!isleft)
        {
            // The panel turns right-hand bubbles 180° about Y, so turning the label the same way
            // again keeps its text readable.
            label.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        StartCoroutine(PlayAnimation());
    }

    IEnumerator PlayAnimation()
    {
        yield return new WaitForSeconds(1.5f);
        // The bubble removes itself after 1.5 s, unless the panel has already destroyed it to make
        // room for a newer one.
        Destroy(gameObject);
    }
}

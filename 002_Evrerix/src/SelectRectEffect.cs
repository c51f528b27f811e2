/*
 * Places a target frame of a given size at a world position, with an optional speech bubble to its
 * left or right. The bubble is sized to its label plus 30×25 padding and is centered 3 units
 * beyond the frame's edge. Example: a frame 100 wide with a bubble 130 wide gives x = 230/2 + 3 =
 * 118, negated on the left. Hid deactivates the whole object.
 */
using UnityEngine;
using System;
public class SelectRectEffect : MonoBehaviour
{
    private UISprite spriteTarget;
    private UISprite spriteTalk;
    private UILabel labelTalk;
    private bool isLeft;

    private void Awake()
    {
        spriteTarget = transform.FindChild("Sprite_Target").GetComponent<UISprite>();
        spriteTalk = transform.FindChild("Sprite_Talk").GetComponent<UISprite>();
        labelTalk = transform.FindChild("Sprite_Talk/Label_Talk").GetComponent<UILabel>();
    }

    public void Show(Vector3 pos, Vector2 size, string talkStr, bool isLeft)
    {
        this.isLeft = isLeft;
        gameObject.SetActive(true);
        gameObject.transform.position = pos;

        spriteTarget.width = (int)size.x;
        spriteTarget.height = (int)size.y;

        // Null or empty text hides the bubble and shows only the frame.
        if (talkStr != null && !talkStr.Equals(string.Empty))
        {
            spriteTalk.gameObject.SetActive(true);
            labelTalk.text = talkStr;
            spriteTalk.width = labelTalk.width + 30;
            spriteTalk.height = labelTalk.height + 25;

            int x = (spriteTarget.width + spriteTalk.width) / 2 + 3;
            x *= isLeft ? -1 : 1;

            // On the right the bubble is mirrored with x scale -1; the label, its child, gets -1
            // too, so its text reads normally.
            Vector3 scale = isLeft ? new Vector3(1f, 1f, 1f) : new Vector3(-1f, 1f, 1f);
            spriteTalk.transform.localPosition = new Vector3(x, 0);
            spriteTalk.transform.localScale = scale;
            labelTalk.transform.localScale = scale;
        }
        else
        {
            spriteTalk.gameObject.SetActive(false);
        }
    }

    public void Hid()
    {
        gameObject.SetActive(false);
    }

}
